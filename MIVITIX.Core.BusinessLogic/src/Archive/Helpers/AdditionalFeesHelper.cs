/*
 * Maps fees between requisition fee and order fee entities, and sets the billing level on order
 * fees in bulk. Both conversions copy the same three fields (AditionalFeeId, BillingLevel,
 * IncludedInInvoice) into a new entity.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [System.Obsolete("This wont be used anymore.", false)]
    public static class AdditionalFeesHelper
    {
        /// <summary>
        /// Sets BillingLevel to status on each item whose AditionalFeeId is in ids; other items,
        /// and IncludedInInvoice, are left alone. An empty ids set changes nothing.
        /// </summary>
        public static void UpdateIncludedInInvoice(this IEnumerable<M2MOrderAdditionalFees> items, HashSet<int> ids, BillChargeStatus status)
        {
            foreach (var i in items.Where(t => ids.Contains(t.AditionalFeeId)))
            {
                i.BillingLevel = status;
            }
        }

        public static M2MOrderAdditionalFees ConvertFromRequisitionToOrder(RequisitionAdditionalFee self)
        {
            return new M2MOrderAdditionalFees
            {
                AditionalFeeId = self.AditionalFeeId,
                BillingLevel = self.BillingLevel,
                IncludedInInvoice = self.IncludedInInvoice
            };
        }

        public static RequisitionAdditionalFee ConvertFromOrderToRequisition(M2MOrderAdditionalFees self)
        {
            return new RequisitionAdditionalFee
            {
                AditionalFeeId = self.AditionalFeeId,
                BillingLevel = self.BillingLevel,
                IncludedInInvoice = self.IncludedInInvoice
            };
        }
    }
}
