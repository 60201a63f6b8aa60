/*
 * Maps transmission targets to TransmissionTargets, with a required DestinationValue of at most
 * 255 characters and an optional link to a destination.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions
{
    internal class TransmissionTargetMap : LISEntityMap<TransmissionTarget>
    {
        public TransmissionTargetMap()
        {
            Property(t => t.DestinationValue)
                .HasMaxLength(255)
                .IsRequired();
            ToTable("TransmissionTargets");

            // Deleting a destination also deletes every target that points to it.
            HasOptional(t => t.Destination)
                .WithMany()
                .WillCascadeOnDelete();
        }
    }
}
