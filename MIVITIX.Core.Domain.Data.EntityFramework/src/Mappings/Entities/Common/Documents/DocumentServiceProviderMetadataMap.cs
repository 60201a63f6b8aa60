/*
 * Maps document provider metadata, requiring a ParentDocumentId on every row.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Documents
{
    class DocumentServiceProviderMetadataMap : LISEntityMap<DocumentServiceProviderMetadata>
    {
        public DocumentServiceProviderMetadataMap()
        {
            // Provider is mapped by default conventions, with no facets set.
            Property(x => x.Provider);
            // Only the required flag is set; no navigation or foreign key to a parent document is
            // configured.
            Property(x => x.ParentDocumentId)
                .IsRequired();
        }
    }
}
