/*
 * Test charge queries through IService, plus a DFT export that selects extended charge rows for
 * orders by charge status and HL7 billing-test export mode.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface ITestChargeService : IService<TestChargeDTO>, IDisposable
    {
        IEnumerable<ChargeExtendedDTO> GetTestChargesToExportDft(IEnumerable<int> orderIdsParam, BillingChargeStatus status, HL7BillingTestExportMode billingExportMode);
    }
}
