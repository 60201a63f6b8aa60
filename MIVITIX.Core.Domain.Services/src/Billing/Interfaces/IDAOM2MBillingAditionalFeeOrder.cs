/*
 * Declares access to links between additional fees and orders, with one read that returns link
 * DTOs for a single order id.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingAditionalFeeOrder : IDAO<M2MBillingAditionalFeeOrder>
    {
        IEnumerable<M2MBillingAdditionalFeeOrderDTO> GetByOrderId(int orderId);
    }
}
