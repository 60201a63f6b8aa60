/*
 * Holds a payment posting rule's name, effective date and comments, its bill type, payer and code
 * id lists, and three action flags with a list of case ids.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    public class PaymentPostingRuleDTO : LISDTO
    {
        /// <summary>
        /// This is the only constructor, so every id list starts null until a caller assigns it.
        /// </summary>
        public PaymentPostingRuleDTO()
        {
            
        }

        public string Name { get; set; }
        public bool AllBillTypes { get; set; }
        public bool AllPayers { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public string Comments { get; set; }

        public bool ActionTransactionOnHold { get; set; }
        public bool ActionAddToCase { get; set; }
        public bool ActionNotifyAssignedTo { get; set; }
        public IEnumerable<int> Cases { get; set; }
        
        public virtual IEnumerable<int> BillTypes { get; set; }
        public virtual IEnumerable<int> Payers { get; set; }
        public virtual IEnumerable<int> AdjustmentCodes { get; set; }
        public virtual IEnumerable<int> RemarkCodes { get; set; }
        public virtual IEnumerable<int> AdjustmentGroupCodes { get; set; }
    }
}
