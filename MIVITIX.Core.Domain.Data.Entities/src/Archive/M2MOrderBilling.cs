/*
 * A join row linking an Order to a BillingInformation record, with both keys required. Position is
 * an int that starts at 0 and is not range-checked.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MOrderBilling : LISEntity
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
        public int BillingId { get; set; }
        public virtual BillingInformation Billing { get; set; }
        public int Position { get; set; }
    }
}
