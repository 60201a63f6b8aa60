/*
 * Names a modifier rule for audit listings, with an optional effective date, the BillingCharge
 * kind and an item label.
 */
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class ModifierRuleAuditDTO : LISDTO
    {
        public string Name { get; set; }
        public DateTime? EffectiveDate { get; set; }
        public BillingCharge Charge { get; set; }
        public string Item { get; set; }
    }
}
