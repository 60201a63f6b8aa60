/*
 * Holds the flat subset of a payment posting rule shown in a grid row, with no code ids or id
 * lists, so mapping it back to PaymentPostingRuleDTO leaves those members unset.
 */
using System;

namespace LIS.Express.ViewModels.Rules {
    public class BillingPaymentPostingRuleGridDTO : MIVITIX.Core.DataTransferObjects.LISDTO {
        #region Properties

        public string Name { get; set; }
        public bool AllBillTypes { get; set; }
        public bool AllPayers { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public string Comments { get; set; }
        public bool ActionTransactionOnHold { get; set; }
        public bool ActionAddToCase { get; set; }
        public bool ActionNotifyAssignedTo { get; set; }

        #endregion
    }
}
