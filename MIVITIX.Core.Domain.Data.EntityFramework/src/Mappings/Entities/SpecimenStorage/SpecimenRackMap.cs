/*
 * Maps Rack's descriptive and layout columns, an optional link to a location, and a required link
 * from each slot back to its rack.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.SpecimenStorage
{
    using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

    internal class SpecimenRackMap : LISEntityMap<Rack>
    {
        public SpecimenRackMap()
        {
            Property(x => x.Code);
            Property(x => x.Name);
            Property(x => x.Description);
            Property(x => x.RowSlots);
            Property(x => x.ColSlots);
            Property(x => x.Direction);

            // relations
            this.HasOptional(x => x.Location)
                .WithMany()
                .HasForeignKey(x => x.LocationId);

            // SpecimenRackSlotMap configures this same relationship from the slot side, and both
            // maps must keep RackId as the key.
            this.HasMany(x=>x.Slots)
                .WithRequired(x=>x.Rack)
                .HasForeignKey(x=>x.RackId);
        }
    }
}
