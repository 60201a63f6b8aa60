using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace LIS.Express.Forms.MasterFiles.PatientForTesting
{
    /// <summary>
    /// The patient edited in the patient form (ExpressBindings): the fields of PatientDTO, mapped
    /// to and from it by name (PatientMappingProfile).
    /// </summary>
    public class PatientDetails : PatientDTO
    {
    }
}
