#region Using Directives

using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Billing.Rules
{
    /// <summary>
    /// Result of testing one payment against the posting rules. The lists start empty, so callers
    /// can add without a null check.
    /// </summary>
    public class PaymentRuleMatch
    {
        public List<int> RuleIds { get; set; } = new List<int>();
        public PaymentInsuranceDTO Payment { get; set; }
        public bool TransactionOnHold { get; set; }
        public List<int> CaseIds { get; set; } = new List<int>();

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string PaymentInsuranceRepresentation { get; set; }
    }
}
