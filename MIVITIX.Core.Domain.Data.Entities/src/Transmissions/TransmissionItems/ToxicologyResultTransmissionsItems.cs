/*
 * Order-with-results transmission items for toxicology that add no members; the base constructors
 * set Type to OrdersWithResults.
 */
using System.Collections;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    public class ToxicologyResultTransmissionsItems : OrderWithResultTransmissionItems
    {
        public ToxicologyResultTransmissionsItems()
        {
        }

        /// <summary>
        /// Passes no dates, so StartDate and EndDate stay null through the base constructors'
        /// default arguments.
        /// </summary>
        public ToxicologyResultTransmissionsItems(IEnumerable<Order> orders,
                                    IEnumerable<Test> tests,
                                    bool useTestsSelectedJustForFilteringOrders,
                                    bool? isIncludePending)
                                    : base(orders, tests, useTestsSelectedJustForFilteringOrders, isIncludePending)
        {
        }
    }
}
