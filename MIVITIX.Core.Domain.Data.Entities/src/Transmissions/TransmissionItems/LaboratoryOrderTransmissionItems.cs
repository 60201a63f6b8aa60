/*
 * Transmission item set of orders, tagged OrdersWithResults, that exposes the order Ids as its
 * enumerable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public class LaboratoryOrderTransmissionItems : LaboratoryTransmissionItems
    {
        public virtual ICollection<Order> Orders { get; set; }
        public LaboratoryOrderTransmissionItems()
        {
            Type = TransmissionItemsType.OrdersWithResults;
        }

        /// <summary>
        /// Copies the given orders into a new list, so later changes to the source do not reach
        /// Orders; a null sequence throws.
        /// </summary>
        public LaboratoryOrderTransmissionItems(IEnumerable<Order> orders)
        {
            Type = TransmissionItemsType.OrdersWithResults;
            Orders = new List<Order>(orders);
        }


        /// <summary>
        /// Yields the Ids lazily; with Orders null, as the parameterless constructor leaves it, the
        /// call throws.
        /// </summary>
        public override IEnumerable AsEnumerable()
        {
            return Orders.Select(x => x.Id);
        }
    }
}
