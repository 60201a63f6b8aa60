/*
 * Adds one Entity Framework rule for file metadata rows, a required Provider column, and leaves
 * everything else to the base map and conventions.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using global::System.Data.Entity.ModelConfiguration;

    internal class TransmissionFileMetadataMap : LISEntityMap<TransmissionFileMetadata>
    {
        public TransmissionFileMetadataMap()
        {
            // Provider is required for every file metadata row.
            this.Property(m => m.Provider).IsRequired();
        }
    }
}
