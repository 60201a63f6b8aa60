/*
 * Declares links between travel fees and orders: link DTOs for one order, and a composable query
 * of order ids for one travel fee.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingTravelFeeOrder : IDAO<M2MBillingTravelFeeOrder>
    {
        IEnumerable<M2MBillingTravelFeeOrderDTO> GetOrderTravelFeeByOrderId(int orderId);
        IQueryable<int> GetOrdersByTravelFee(int travelFeeId);
    }
}
