/*
 * Declares requisition billing access: reading order ids by BillingType, and a batch update over
 * requisition ids whose bill type, payer and comment form type arguments default to null.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces
{
    public interface IDAOBillingRequisition : IDAO<Requisition>
    {
        IEnumerable<int> GetOrderByBillingInfoType(BillingType billTo);
        void UpdateBillingRequisitions(IEnumerable<int> requisitionIds, BillingType billTo, int? userId, int? billTypeId = null, int? payerId = null, LocationType? internalCommentFormType = null);
    }
}
