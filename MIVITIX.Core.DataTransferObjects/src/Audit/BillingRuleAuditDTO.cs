/*
 * Names a billing rule and its BillingRuleType for audit listings.
 */
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class BillingRuleAuditDTO : LISDTO
    {
        public string Name { get; set; }
        public BillingRuleType Type { get; set; }
    }
}
