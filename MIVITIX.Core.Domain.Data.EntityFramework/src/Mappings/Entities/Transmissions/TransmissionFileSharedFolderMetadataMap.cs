/*
 * Adds one Entity Framework rule for shared folder file metadata, a non-nullable FilePath column,
 * and leaves the rest to the base map and conventions.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using global::System.Data.Entity.ModelConfiguration;

    internal class TransmissionFileSharedFolderMetadataMap : LISEntityMap<TransmissionFileSharedFolderMetadata>
    {
        public TransmissionFileSharedFolderMetadataMap()
        {
            // Each shared folder file record must carry its FilePath.
            this.Property(m => m.FilePath).IsRequired();
        }
    }
}
