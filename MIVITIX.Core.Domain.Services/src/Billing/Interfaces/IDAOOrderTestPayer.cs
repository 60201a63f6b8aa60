/*
 * Declares per-test payer access for an order, under an IDAO typed on BillingPayer. It writes test
 * billing info DTOs for one order and reads those DTOs back for chosen test ids.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOOrderTestPayer : IDAO<BillingPayer>
    {
        void UpdateOrderTestPayer(int orderId, IEnumerable<OrderTestBillingInfoDTO> param);
        IEnumerable<OrderTestBillingInfoDTO> GetOrderTestPayerInfo(int orderId, IEnumerable<int> testIds);
    }
}
