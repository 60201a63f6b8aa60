/*
 * Stores order-statistics item sets in OrderStatisticsTransmissionItems, which extends the base
 * TransmissionItems row.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class OrderStatisticsTransmissionItemsMap : LISEntityMap<OrderStatisticsTransmissionItems>
    {
        public OrderStatisticsTransmissionItemsMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.OrderStatistics);
            }).ToTable("OrderStatisticsTransmissionItems");

            // EF builds a join table for this many-to-many. Orders have no navigation back, so one
            // order can belong to many sets.
            HasMany(t => t.Orders)
                .WithMany();
        }
    }
}
