/*
 * Disposable eligibility contract. Two void checks take order ids or requisition ids and report
 * through an out dictionary. Two lookups return EligibilityCheckResultHeadInfoDTO for a single
 * requisition or a single order.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Reports.Eligibility;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Eligibility
{
    public interface IEligibilityLogService : IDisposable
    {
        /// <summary>
        /// errors is an out parameter keyed by int with string values. The implementation must
        /// assign it before it returns, and callers read it after the call.
        /// </summary>
        void CheckOrdersPatientEligibility(IEnumerable<int> orderIds, out IDictionary<int, string> errors);

        void CheckRequisitionsPatientEligibility(IEnumerable<int> requisitionIds,
            out IDictionary<int, string> errors);

        EligibilityCheckResultHeadInfoDTO GetElegibilityCheckResultHeadInfoByRequisition(int requisitionId);
        EligibilityCheckResultHeadInfoDTO GetElegibilityCheckResultHeadInfoByOrder(int orderId);
    }
}
