/*
 * Organism charge queries through IService, plus a DFT export of extended charge rows for the
 * given orders and charge status.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges
{
    public interface IOrganismChargeService : IService<OrganismChargeDTO>, IDisposable
    {
        IEnumerable<ChargeExtendedDTO> GetOrganismChargesDftExport(IEnumerable<int> orderIds, BillingChargeStatus status);
    }
}
