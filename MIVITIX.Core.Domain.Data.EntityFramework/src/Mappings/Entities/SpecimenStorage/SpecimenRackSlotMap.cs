/*
 * Maps RackSlot to the table M2MSpecimenRackOrders, where each row ties a required rack to an
 * optional order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.SpecimenStorage
{
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Domain.Data.Entities.SpecimenStorage;

    internal class SpecimenRackSlotMap : LISEntityMap<RackSlot>
    {
        public SpecimenRackSlotMap()
        {
            ToTable("M2MSpecimenRackOrders");

            this.HasRequired(s => s.Rack)
                .WithMany(r => r.Slots)
                .HasForeignKey(s => s.RackId);

            // OrderId may be null for a slot row with no order, and Order has no collection of
            // slots.
            this.HasOptional(s => s.Order)
                .WithMany()
                .HasForeignKey(s => s.OrderId);
        }
    }
}
