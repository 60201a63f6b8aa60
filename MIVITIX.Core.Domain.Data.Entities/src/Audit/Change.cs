/*
 * Abstract base for one recorded change under an ActionLog, linked by ActionLogId. Subclasses fix
 * ChangeType in their constructors and format Value for display.
 */
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public abstract class Change : LISEntity
{
    public int ActionLogId { get; set; }
    public virtual ActionLog ActionLog { get; set; }

    [MaxLength(3000)]
    public string Value { get; set; }

    [MaxLength(100)]
    public string PropertyName { get; set; }

    public ChangeType ChangeType { get; set; }
}
