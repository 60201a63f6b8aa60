/*
 * Declares access to order billing information links: the billing information for one order, and a
 * batch read that returns EDI billing info DTOs for many order ids as a List.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.EDI;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MOrderBillingInformation : IDAO<M2MOrderBillingInformation>
    {
        BillingInformationDTO GetBillingInformationByOrderId(int orderId);
        List<OrderBillingInfoEdiDTO> GetOrderBillingInfoEdiDtoByOrderIds(IEnumerable<int> orderIds);
    }
}
