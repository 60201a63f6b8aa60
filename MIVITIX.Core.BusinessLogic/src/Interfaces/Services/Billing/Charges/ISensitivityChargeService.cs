/*
 * Sensitivity charge queries through IService, plus a DFT export of extended charge rows for the
 * given orders filtered by charge status.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface ISensitivityChargeService : IService<SensitivityChargeDTO>, IDisposable
    {
        IEnumerable<ChargeExtendedDTO> GetSensitivityChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status);
    }
}
