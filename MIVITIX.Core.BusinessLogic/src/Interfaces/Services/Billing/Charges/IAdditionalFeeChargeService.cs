/*
 * Additional-fee charge queries through IService, plus a DFT export that returns extended charge
 * rows for the given orders filtered by one charge status.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;
namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IAdditionalFeeChargeService : IService<AdditionalFeeChargeDTO>, IDisposable
    {
        IEnumerable<ChargeExtendedDTO> GetAdditionalFeeChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status);
    }
}
