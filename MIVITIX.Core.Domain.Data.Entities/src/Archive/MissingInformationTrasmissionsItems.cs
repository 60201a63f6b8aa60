/*
 * A transmission item set for missing billing information. It carries the Orders involved and the
 * RequiredMissingBillingInformation rows recorded for them, and each of those rows points back
 * here through TransmissionId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class MissingInformationTrasmissionsItems : TransmissionItems
    {
        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<RequiredMissingBillingInformation> RequiredInformations { get; set; }

        public MissingInformationTrasmissionsItems() { }

        /// <summary>
        /// This constructor sets Type to MissingBillingInformation and stores the optional date
        /// window; the parameterless constructor sets none of these.
        /// </summary>
        public MissingInformationTrasmissionsItems(DateTime? startdate = null, DateTime? enddate = null)
        {
            this.Type = TransmissionItemsType.MissingBillingInformation;
            this.StartDate = startdate;
            this.EndDate = enddate;
        }

        /// <summary>
        /// Yields order ids, not orders, lazily through Select, so later changes to Orders show up
        /// when the result is enumerated. Orders must not be null, because Select throws
        /// ArgumentNullException on a null source.
        /// </summary>
        public override IEnumerable AsEnumerable()
        {
            return Orders.Select(x => x.Id);
        }
    }
}
