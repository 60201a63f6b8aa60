/*
 * Here the IService type argument is the M2MBillingCptCodeOrganism entity, not a DTO. Its one
 * extra read takes an organism id and returns M2MBillingCptCodeOrganismDTO items.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.CptCodes
{
    public interface IM2MBillingCptCodeOrganismService : IService<M2MBillingCptCodeOrganism>, IDisposable
    {
        IEnumerable<M2MBillingCptCodeOrganismDTO> GetAllByOrganismId(int organismId);
    }
}
