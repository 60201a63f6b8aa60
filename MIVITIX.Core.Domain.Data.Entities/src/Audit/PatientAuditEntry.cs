/*
 * Audit entry bound to one Patient through PatientId. The constructor fixes LogType to Patient.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class PatientAuditEntry : AuditEntry
{
    public PatientAuditEntry()
    {
        LogType = LogType.Patient;
    }

    public int PatientId { get; set; }
    public virtual Patient Patient { get; set; }
}
