using System.Collections;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Transmissions.TransmissionItems
{
    /// <summary>
    /// Set of orders whose results of the selected tests are sent out.
    /// </summary>
    public class LaboratoryResultTransmissionItems : LaboratoryTransmissionItems
    {
        public LaboratoryResultTransmissionItems()
        {
            Type = TransmissionItemsType.LaboratoryOrder;
        }

        public virtual ICollection<Order> Orders { get; set; }
        public virtual ICollection<Test> Tests { get; set; }
        public bool UseTestsSelectedJustForFilteringOrders { get; set; }

        /// <summary>
        /// The order ids.
        /// </summary>
        public override IEnumerable AsEnumerable()
        {
            return Orders.Select(x => x.Id);
        }
    }
}
