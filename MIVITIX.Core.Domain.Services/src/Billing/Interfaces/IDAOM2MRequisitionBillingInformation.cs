/*
 * Declares access to requisition billing information links: a read for one requisition id, and a
 * batch update that takes requisition ids, a bill type id and a nullable payer id.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOM2MRequisitionBillingInformation : IDAO<M2MRequisitionBillingInformation>
    {
        BillingInformationDTO GetBillingInformationByReqId(int reqId);
        void UpdateInsuranceInformation(IEnumerable<int> redIds, int billTypeId, int? payerId);
    }
}
