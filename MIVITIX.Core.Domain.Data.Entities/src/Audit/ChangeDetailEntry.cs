/*
 * Second level of change detail. Each row belongs to one ChangeEntry through ChangeEntryId and
 * stores a property's new and old values as text, each capped at 3000 characters.
 */
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class ChangeDetailEntry : LISEntity
{
    public int ChangeEntryId { get; set; }
    public virtual ChangeEntry ChangeEntry { get; set; }

    [MaxLength(3000)]
    public string Value { get; set; }

    [MaxLength(3000)]
    public string OldValue { get; set; }

    [MaxLength(100)]
    public string PropertyName { get; set; }

    public ChangeType ChangeType { get; set; }

    [MaxLength(3000)]
    public string Comments { get; set; }
}
