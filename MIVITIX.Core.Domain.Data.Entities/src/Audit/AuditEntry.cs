/*
 * Abstract base for audit entries that record who acted, when, the kind of action, where it
 * happened and free comments. Each subclass sets LogType in its constructor and adds the key of
 * the audited record.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public abstract class AuditEntry : LISEntity
{
    public DateTime DateTime { get; set; }

    [MaxLength(100)]
    public string UserName { get; set; }

    public LogType LogType { get; set; }
    public ActionType Type { get; set; }
    public LocationType LocationType { get; set; }

    [MaxLength(3000)]
    public string Comments { get; set; }

    /// <summary>
    /// Each ChangeEntry points back here through AuditEntryId and can carry its own nested detail
    /// rows.
    /// </summary>
    public virtual ICollection<ChangeEntry> Changes { get; set; }

    public virtual ICollection<Document> AuditDocuments { get; set; }
    public virtual ICollection<Case> AuditCases { get; set; }
}
