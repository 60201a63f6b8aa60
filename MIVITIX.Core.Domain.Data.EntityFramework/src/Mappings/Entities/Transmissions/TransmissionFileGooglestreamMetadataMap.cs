/*
 * Gives Entity Framework one extra rule for Google stream file metadata: FileId is mapped as a
 * required, non-nullable column, beyond what the base map and conventions set.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using global::System.Data.Entity.ModelConfiguration;

    internal class TransmissionFileGooglestreamMetadataMap : LISEntityMap<TransmissionFileGooglestreamMetadata>
    {
        public TransmissionFileGooglestreamMetadataMap()
        {
            // Each Google stream file record must carry its FileId.
            this.Property(m => m.FileId).IsRequired();
        }
    }
}
