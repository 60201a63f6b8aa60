/*
 * Transmission items holding orders plus a test list, optional start and end dates and a filtering
 * flag, typed Orders and enumerated as order Ids.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public class OrderTransmissionItems : TransmissionItems
    {
        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<Test> Tests { get; set; }
        public bool UseTestsSelectedJustForFilteringOrders { get; set; }

        /// <summary>
        /// Copies both sequences into new lists, and a null sequence throws; the dates stay null
        /// when omitted.
        /// </summary>
        public OrderTransmissionItems(IEnumerable<Order> orders, IEnumerable<Test> tests, bool useTestsSelectedJustForFilteringOrders, DateTime? startDate = null, DateTime? endDate = null)
        {
            Orders = new List<Order>(orders);
            Tests = new List<Test>(tests);
            StartDate = startDate;
            EndDate = endDate;
            UseTestsSelectedJustForFilteringOrders = useTestsSelectedJustForFilteringOrders;
            Type = TransmissionItemsType.Orders;
        }

        protected OrderTransmissionItems()
        {
        }

        /// <summary>
        /// Returns only the Ids of Orders; Tests do not appear in the result.
        /// </summary>
        public override IEnumerable AsEnumerable()
        {
            return Orders.Select(x => x.Id);
        }
    }
}
