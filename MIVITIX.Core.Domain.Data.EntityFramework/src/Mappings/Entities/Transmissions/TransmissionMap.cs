/*
 * Stores Transmission in the Transmissions table with a required correlation id and creation date,
 * status text capped at 255 characters, a required target, owned file metadata rows and linked
 * clients.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Domain.Data.Entities.Transmissions;
    using global::System.Data.Entity.ModelConfiguration;

    internal class TransmissionMap : LISEntityMap<Transmission>
    {
        public TransmissionMap()
        {
            this.Property(t => t.CorrelationId).IsRequired();
            this.Property(t => t.CreationDate).IsRequired();
            this.Property(t => t.ExtendedStatus).HasMaxLength(255);

            this.ToTable("Transmissions");

            HasRequired(t => t.Target)
                .WithMany();

            // Removing a transmission also removes its file metadata rows, which hold its
            // TransmissionId.
            HasMany(m => m.FileMetadata)
                .WithRequired(m => m.Transmission)
                .HasForeignKey(m => m.TransmissionId)
                .WillCascadeOnDelete();

            HasMany(t => t.Clients).WithMany();
        }
    }
}
