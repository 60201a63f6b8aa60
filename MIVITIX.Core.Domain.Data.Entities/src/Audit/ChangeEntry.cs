/*
 * One changed property within an AuditEntry, linked by AuditEntryId, holding the old and new
 * values as text. Changes nests ChangeDetailEntry rows beneath it for a finer breakdown.
 */
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class ChangeEntry : LISEntity
{
    public int AuditEntryId { get; set; }
    public virtual AuditEntry AuditEntry { get; set; }

    [MaxLength(3000)]
    public string Value { get; set; }

    [MaxLength(3000)]
    public string OldValue { get; set; }

    [MaxLength(100)]
    public string PropertyName { get; set; }

    public ChangeType ChangeType { get; set; }

    [MaxLength(3000)]
    public string Comments { get; set; }

    /// <summary>
    /// Each child row links back to this entry through its ChangeEntryId.
    /// </summary>
    public virtual ICollection<ChangeDetailEntry> Changes { get; set; }
}
