/*
 * Fluent Entity Framework mapping for Google service-provider metadata; it only makes FileId
 * required, and the link to its parent document is set up in DocumentMap.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Documents
{
    // ReSharper disable once UnusedType.Global
    internal class DocumentGoogleServiceProviderMetadataMap :
   LISEntityMap<DocumentGoogleServiceProviderMetadata>
    {
        public DocumentGoogleServiceProviderMetadataMap() : base()
        {
            Property(m => m.FileId).IsRequired();
        }
    }
}
