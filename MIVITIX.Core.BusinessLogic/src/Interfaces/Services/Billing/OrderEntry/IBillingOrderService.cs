/*
 * Extends IService for OrderBillingRuleDTO with a lookup by order id. It also adds a check that
 * takes order ids plus HL7BillingTestExportMode and HL7ExportType values and returns
 * RequiredResultDTO items.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Rules;
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry
{
    public interface IBillingOrderService : IService<OrderBillingRuleDTO>, IDisposable
    {
        OrderBillingRuleDTO GetOrderBillingRuleDtoById(int orderId);
        IEnumerable<RequiredResultDTO> CheckDftExportMissingInfo(IEnumerable<int> orderIdsParam, HL7BillingTestExportMode testExportMode, HL7ExportType mode);
    }
}
