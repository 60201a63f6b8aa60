/*
 * Serves as the abstract base for a document's storage location: Provider names the storage kind
 * and ParentDocumentId ties the row to its Document. Each subclass adds its own fields and sets
 * Provider in its constructor.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Common.Documents
{
    public abstract class DocumentServiceProviderMetadata : LISEntity
    {
        public DocumentServiceProvider Provider { get; set; }

        public int ParentDocumentId { get; set; }

        public virtual Document ParentDocument { get; set; }

        protected DocumentServiceProviderMetadata() { }
    }
}
