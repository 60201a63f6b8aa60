/*
 * Carries a payment posting rule to and from the details view, mapped both ways with
 * PaymentPostingRuleDTO by member name. Scalar settings sit beside lists of integer ids for linked
 * cases, bill types, payers, and adjustment, remark and group codes.
 */
using System;
using System.Collections.Generic;

namespace LIS.Express.ViewModels.Rules {
    public class BillingPaymentPostingRuleDetailsDTO : MIVITIX.Core.DataTransferObjects.LISDTO {
        #region Properties

        public string Name { get; set; }
        public bool AllBillTypes { get; set; }
        public bool AllPayers { get; set; }
        public DateTime? EffectiveDate { get; set; }
        /// <summary>
        /// Both code ids are nullable, so a rule can hold no single adjustment or remark code.
        /// </summary>
        public int? AdjustmentCodeId { get; set; }
        public int? RemarkCodeId { get; set; }
        public string Comments { get; set; }
        public bool ActionTransactionOnHold { get; set; }
        public bool ActionAddToCase { get; set; }
        public bool ActionNotifyAssignedTo { get; set; }

        #endregion

        #region Navigational properties

        /// <summary>
        /// Cases is the only id list here that is not virtual, so subclasses can override the
        /// others but not this one.
        /// </summary>
        public IEnumerable<int> Cases { get; set; }
        public virtual IEnumerable<int> BillTypes { get; set; }
        public virtual IEnumerable<int> Payers { get; set; }
        public virtual IEnumerable<int> AdjustmentCodes { get; set; }
        public virtual IEnumerable<int> RemarkCodes { get; set; }
        public virtual IEnumerable<int> AdjustmentGroupCodes { get; set; }

        #endregion
    }
}
