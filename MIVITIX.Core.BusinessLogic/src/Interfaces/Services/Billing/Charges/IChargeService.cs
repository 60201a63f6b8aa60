/*
 * Charge contract through IService. It reads charges for many orders, creates charges for a list
 * of order ids, and selects charges for DFT export by HL7 export mode and billing-test export
 * mode.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IChargeService : IService<ChargeDTO>, IDisposable
    {
        IEnumerable<ChargeDTO> GetChargesByOrderIds(IEnumerable<int> orderIds);
        void CreateChargesBySp(List<int> orderIds);
        IEnumerable<ChargeDTO> GetChargesToExportDft(IEnumerable<int> orderIdsParam, HL7ExportType exportMode, HL7BillingTestExportMode billingExportMode);
    }
}
