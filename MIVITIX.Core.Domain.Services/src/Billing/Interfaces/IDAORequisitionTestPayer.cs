/*
 * Reads and updates RequisitionTestBillingInfoDTO entries for one requisition, through
 * IDAO<BillingPayer> and IDisposable. The read is narrowed by a set of test ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAORequisitionTestPayer : IDAO<BillingPayer>, IDisposable
    {
        void UpdateRequisitionTestPayer(int requisitionId, IEnumerable<RequisitionTestBillingInfoDTO> param);

        IEnumerable<RequisitionTestBillingInfoDTO> GetRequisitionTestPayerInfo(int requisitionId, IEnumerable<int> testIds);
    }
}
