/*
 * Gives access to billing rule charges through IDAO<BillingRuleCharge> and IDisposable. Its
 * members pass BillingRuleChargeDTO or ChargeDescriptionDTO instead of the entity.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Charges
{
    public interface IDAOBillingRuleCharge : IDAO<BillingRuleCharge>, IDisposable
    {
        int InsertCharge(BillingRuleChargeDTO dto);

        IQueryable<BillingRuleChargeDTO> GetAllBillingRuleCharges();

        IQueryable<BillingRuleChargeDTO> GetActiveBillingRuleCharges();

        /// <summary>
        /// orderId and billingRuleId are required, and only cptCodeId accepts null.
        /// </summary>
        BillingRuleChargeDTO GetBillingRuleChargeBy(int orderId, int billingRuleId, int? cptCodeId);

        void Delete(BillingRuleChargeDTO entity);

        void DeletePendingCharges(int orderId);

        IEnumerable<BillingRuleChargeDTO> GetChargeByOrderId(int orderId);

        IEnumerable<BillingRuleChargeDTO> GetChargeByOrderIdsProjection(IEnumerable<int> orderIds);

        /// <summary>
        /// The two batch reads here have different names, so no overload resolution chooses between
        /// them. This one takes an IList&lt;int&gt; and no client id.
        /// </summary>
        IEnumerable<ChargeDescriptionDTO> GetChargeByOrderIds(IList<int> orderIds);

        IEnumerable<ChargeDescriptionDTO> GetChargeDescriptionDtoByIds(IList<int?> ids);

        IEnumerable<BillingRuleChargeDTO> GetAllChargesInDateRange(DateTime minDate, DateTime? maxDate);
    }
}
