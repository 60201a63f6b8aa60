/*
 * Links a travel fee to a standing order and records how many units of that fee to bill.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees
{
    public class M2MBillingTravelFeeStandingOrder : LISEntity
    {
        public int StandingOrderId { set; get; }
        public virtual StandingOrder StandingOrder { set; get; }
        public int TravelFeeId { set; get; }
        public virtual BillingTravelFee TravelFee { set; get; }
        public int BillingUnits { set; get; }
    }
}
