/*
 * Requires shared-folder provider metadata to have a RootPath; the column cannot be null.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Common.Documents
{
    class DocumentSharedFolderServiceProviderMetadataMap : LISEntityMap<DocumentSharedFolderServiceProviderMetadata>
    {
        public DocumentSharedFolderServiceProviderMetadataMap()
        {
            Property(m => m.RootPath)
                .IsRequired();
        }
    }
}
