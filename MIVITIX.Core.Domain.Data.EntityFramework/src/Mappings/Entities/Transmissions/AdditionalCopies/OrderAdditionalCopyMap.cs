/*
 * Ties each order-level additional copy to exactly one order through OrderId. The order reaches
 * its copies through AdditionalCopies, and a copy cannot be saved without an order.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.AdditionalCopies
{
    internal class OrderAdditionalCopyMap : LISEntityMap<OrderAdditionalCopy>
    {
        public OrderAdditionalCopyMap()
        {
            //ความสัมพันธ์ระหว่าง Order และ Additional Copy
            HasRequired(t => t.Order).
                WithMany(t => t.AdditionalCopies).
                HasForeignKey(t => t.OrderId);
        }
    }
}
