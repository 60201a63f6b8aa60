/*
 * An abstract base for snooze entries, holding an optional Employee and an optional NextDate.
 * OrderSnoozeEntity and RequisitionSnooze add the Order or Requisition being snoozed.
 */
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public abstract class SnoozeEntity : LISEntity
    {
        public int? EmployeeId { get; set; }
        public virtual Employee Employee { get; set; }
        public DateTime? NextDate { get; set; }
    }
}
