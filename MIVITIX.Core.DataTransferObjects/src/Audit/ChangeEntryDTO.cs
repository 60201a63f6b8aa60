/*
 * Same data as ChangeEntryBaseDTO but without its computed HasChanges and ChangeTypeFormatted
 * members: one property change with old and new values, ChangeType, comments, parent audit entry
 * and change ids.
 */
#region

using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;

#endregion

namespace MIVITIX.Core.DataTransferObjects.Audit
{
    public class ChangeEntryDTO : LISDTO
    {
        public string AuditEntry { get; set; }
        public int AuditEntryId { get; set; }
        public string Value { get; set; }
        public string OldValue { get; set; }
        public string PropertyName { get; set; }
        public ChangeType ChangeType { get; set; }
        public string Comments { get; set; }
        public List<int> Changes { get; set; }
    }
}
