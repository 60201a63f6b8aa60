/*
 * Maps order-with-result item sets into TransmissionOrderItems, the table shared with the other
 * order-based item types.
 */
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Transmissions.TransmissionItems
{
    internal class OrderWithResultTransmissionItemsMap :
        LISEntityMap<OrderWithResultTransmissionItems>
    {
        public OrderWithResultTransmissionItemsMap()
        {
            Map(t =>
            {
                t.Requires(m => m.Type).Equals(TransmissionItemsType.OrderWithResult);
            }).ToTable("TransmissionOrderItems");
            // IsIncludePendingResults gets no column, so its value is not saved and holds only
            // what the class sets after a load.
            Ignore(x => x.IsIncludePendingResults);
        }
    }
}
