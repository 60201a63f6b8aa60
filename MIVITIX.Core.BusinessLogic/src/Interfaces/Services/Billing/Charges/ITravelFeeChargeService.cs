/*
 * Extends the generic IService contract for TravelFeeChargeDTO with one export read, which takes
 * order ids and a BillingChargeStatus and returns ChargeExtendedDTO items; implementations are
 * disposable.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface ITravelFeeChargeService : IService<TravelFeeChargeDTO>, IDisposable
    {
        IEnumerable<ChargeExtendedDTO> GetTravelFeeChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status);
    }
}
