/*
 * Declares links between travel fees and requisitions: link DTOs for one requisition, and a
 * composable query of requisition ids for one travel fee.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingTravelFeeRequisition : IDAO<M2MBillingTravelFeeRequisition>
    {
        IEnumerable<M2MBillingTravelFeeRequisitionDTO> GetRequisitionTravelFeeByRequisitionId(int requisitionId);
        IQueryable<int> GetRequisitionsByTravelFee(int travelFeeId);
    }
}
