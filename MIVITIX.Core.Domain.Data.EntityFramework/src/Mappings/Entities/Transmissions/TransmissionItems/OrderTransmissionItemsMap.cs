using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class OrderTransmissionItemsMap : LISEntityMap<OrderTransmissionItems>
    {
        public OrderTransmissionItemsMap()
        {
            // A Type value of Order selects this class, and this type's own columns go to
            // TransmissionOrderItems.
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.Order);
            }).ToTable("TransmissionOrderItems");

            // Orders and Tests each get their own join table, so the two lists are stored
            // independently of each other.
            // LaboratoryResultTransmissionItems shares this table and column; both name it, so EF keeps one column.
            Property(p => p.UseTestsSelectedJustForFilteringOrders).HasColumnName("UseTestsSelectedJustForFilteringOrders");
            HasMany(t => t.Orders)
                .WithMany();
            HasMany(t => t.Tests)
                .WithMany();
        }
    }
}
