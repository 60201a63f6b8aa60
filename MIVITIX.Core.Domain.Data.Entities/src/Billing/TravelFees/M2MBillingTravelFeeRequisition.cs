/*
 * Links a travel fee to a requisition and records how many units of that fee to bill.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees
{
    public class M2MBillingTravelFeeRequisition : LISEntity
    {
        public int RequisitionId { set; get; }
        public virtual Requisition Requisition { set; get; }
        public int TravelFeeId { set; get; }
        public virtual BillingTravelFee TravelFee { set; get; }
        public int BillingUnits { set; get; }
    }
}
