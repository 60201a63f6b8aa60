/*
 * Order transmission items that also carry a nullable include-pending flag and are retagged
 * OrdersWithResults.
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
    public class OrderWithResultTransmissionItems : OrderTransmissionItems
    {
        public bool? IsIncludePendingResults { get; set; }

        /// <summary>
        /// Runs the base constructor first, which sets Type to Orders; the body then overwrites it
        /// with OrdersWithResults, so this order of assignment decides the final tag.
        /// </summary>
        public OrderWithResultTransmissionItems(
            IEnumerable<Order> orders,
            IEnumerable<Test> tests,
            bool useTestsSelectedJustForFilteringOrders,
            bool? isIncludePending,
            DateTime? startdate = null,
            DateTime? enddate = null)
                : base(orders, tests, useTestsSelectedJustForFilteringOrders, startdate, enddate)
        {
            Type = TransmissionItemsType.OrdersWithResults;
            IsIncludePendingResults = isIncludePending;
        }

        /// <summary>
        /// Chains to the protected base constructor, leaving Orders and Tests null until they are
        /// assigned.
        /// </summary>
        public OrderWithResultTransmissionItems()
        {
        }

        public override IEnumerable AsEnumerable()
        {
            return Orders.Select(x => x.Id);
        }
    }
}
