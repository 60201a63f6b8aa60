/*
 * Declares CPT code links for organisms: a read of link DTOs by organism id, and an update that
 * takes a set of link DTOs plus the organism id and returns a bool.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MBillingCptCodeOrganism : IDAO<M2MBillingCptCodeOrganism>
    {
        IEnumerable<M2MBillingCptCodeOrganismDTO> GetByOrganismId(int organismId);
        bool UpdateM2MBillingCptCodeOrganism(IEnumerable<M2MBillingCptCodeOrganismDTO> relations, int organismId);
    }
}
