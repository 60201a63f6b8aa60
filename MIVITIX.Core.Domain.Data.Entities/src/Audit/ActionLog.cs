/*
 * Abstract base for action log rows. Each subclass fixes LogType in its constructor and adds the
 * key of the record it logs. Changes holds the Change rows recorded for that action, and
 * EmployeeId is nullable, so a log may have no employee.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public abstract class ActionLog : LISEntity
{
    public DateTime DateTime { get; set; }

    [MaxLength(100)]
    public string LisOnlineUserName { get; set; }

    public int? EmployeeId { get; set; }
    public virtual Employee Employee { get; set; }

    public LogType LogType { get; set; }
    public ActionType Type { get; set; }
    public LocationType LocationType { get; set; }

    public virtual ICollection<Change> Changes { get; set; }
}
