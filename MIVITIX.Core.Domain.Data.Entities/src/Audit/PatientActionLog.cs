/*
 * Action log tied to one Patient through PatientId, with LogType fixed to Patient in the
 * constructor.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Audit;

public class PatientActionLog : ActionLog
{
    public PatientActionLog()
    {
        LogType = LogType.Patient;
    }

    public int PatientId { get; set; }
    public virtual Patient Patient { get; set; }

    /// <summary>
    /// Formats the patient as "first last - code". It returns an empty string instead of null when
    /// Patient is not loaded.
    /// </summary>
    public override string ToString()
    {
        if (Patient != null)
        {
            return $"{Patient.FirstName} {Patient.LastName} - {Patient.Code}";
        }
        return string.Empty;
    }
}
