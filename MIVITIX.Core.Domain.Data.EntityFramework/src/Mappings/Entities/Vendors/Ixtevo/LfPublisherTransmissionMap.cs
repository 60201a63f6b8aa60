/*
 * Maps publisher transmissions for Entity Framework: CreationDatetime is required, and each
 * transmission holds a collection of messages, each of which must point to exactly one
 * transmission through its TransmissionId foreign key.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors.Ixtevo
{
    using MIVITIX.Core.Domain.Data.Entities.Vendors.Ixtevo;
    using global::System.Data.Entity.ModelConfiguration;

    internal class LfPublisherTransmissionMap : LISEntityMap<LfPublisherTransmission>
    {
        public LfPublisherTransmissionMap()
        {
            this.Property(t => t.CreationDatetime).IsRequired();

            // Deleting a transmission deletes its messages in the database through the cascade.
            this.HasMany(t => t.Messsages)
                .WithRequired(d => d.Transmission)
                .HasForeignKey(d => d.TransmissionId)
                .WillCascadeOnDelete(true);
        }
    }
}
