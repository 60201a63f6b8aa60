/*
 * The requisition form of the order test payer contract. It adds IService over PayerDTO, a void
 * update for one requisition id with RequisitionTestBillingInfoDTO items, and a read filtered by
 * test ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Payers
{
    public interface IRequisitionTestPayerService : IService<DataTransferObjects.Billing.PayerDTO>, IDisposable
    {
        void UpdateRequisitionTestPayer(int requisitionId, IEnumerable<RequisitionTestBillingInfoDTO> param);
        IEnumerable<RequisitionTestBillingInfoDTO> GetRequisitionTestPayerInfo(int requisitionId, IEnumerable<int> testIds);
    }
}
