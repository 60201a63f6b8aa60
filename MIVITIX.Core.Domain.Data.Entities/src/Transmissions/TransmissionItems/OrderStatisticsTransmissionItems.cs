using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    /// <summary>
    /// Indica las Ordenes que pertenecen a una transmision.
    /// </summary>
    public class OrderStatisticsTransmissionItems : TransmissionItems
    {
        /// <summary>
        /// Tags the set as Orders, so consumers can tell it apart from the other item sets.
        /// </summary>
        public OrderStatisticsTransmissionItems()
        {
            Type = TransmissionItemsType.Orders;
        }

        /// <summary>
        /// Ordenes internas que deben ser exportadas.
        /// </summary>
        public virtual ICollection<Order> Orders { get; set; }

        /// <summary>
        /// Returns order ids only, read lazily from Orders. Throws if Orders is null.
        /// </summary>
        public override IEnumerable AsEnumerable()
        {
            return Orders.Select(x => x.Id);
        }
    }
}
