/*
 * Links a travel fee to an order with a unit count and, unlike the requisition and standing-order
 * links, an optional physician.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees
{
    public class M2MBillingTravelFeeOrder : LISEntity
    {
        public int OrderId { set; get; }
        public virtual Order Order { set; get; }
        public int TravelFeeId { set; get; }
        public virtual BillingTravelFee TravelFee { set; get; }
        public int BillingUnits { set; get; }
        public int? PhysicianId { set; get; }
        public virtual Physician Physician { set; get; }
    }
}
