/*
 * Extends IService for M2MBillingCptCodeAdditionalFeeDTO with two IQueryable reads that callers
 * can compose further before they run. A third read is keyed by a single int id and returns an
 * IEnumerable. Implementations are disposable.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes
{
    public interface IM2MBillingCptCodeAdditionalFeeService : IService<M2MBillingCptCodeAdditionalFeeDTO>, IDisposable
    {
        IQueryable<M2MBillingCptCodeAdditionalFeeDTO> GetAll();
        IQueryable<M2MBillingCptCodeAdditionalFeeDTO> GetActives();

        IEnumerable<M2MBillingCptCodeAdditionalFeeDTO> GetCptCodesByAdditionalFeeIds(int id);
    }
}
