/*
 * Extends the audit entry with the modifier rule's id and name.
 */
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class ModifierRuleAuditEntryDTO : AuditEntryDTO
    {
        public int ModifierRuleId { get; set; }
        public string Name { get; set; }
    }
}
