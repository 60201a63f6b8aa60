/*
 * Extends IService over PayerDTO with a void update that takes one order id and
 * OrderTestBillingInfoDTO items. It also adds a read of those DTOs for one order, filtered by a
 * set of test ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers
{
    public interface IOrderTestPayerService : IService<DataTransferObjects.Billing.PayerDTO>, IDisposable
    {
        void UpdateOrderTestPayer(int orderId, IEnumerable<OrderTestBillingInfoDTO> param);
        IEnumerable<OrderTestBillingInfoDTO> GetOrderTestPayerInfo(int orderId, IEnumerable<int> testIds);
    }
}
