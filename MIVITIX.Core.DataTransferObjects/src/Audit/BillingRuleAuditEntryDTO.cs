/*
 * Extends the audit entry with the billing rule's id and name.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class BillingRuleAuditEntryDTO : AuditEntryDTO
    {
        public int BillingRuleId { get; set; }
        public string Name { get; set; }
    }
}
