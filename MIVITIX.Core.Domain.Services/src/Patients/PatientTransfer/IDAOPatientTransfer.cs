using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace MIVITIX.Core.Domain.Services.Patients.PatientTransfer
{
    /// <summary>
    /// IDAOPatientTransfer interface expose methods to transfer data between Patient entries
    /// </summary>
    public interface IDAOPatientTransfer : IDAO<Patient>
    {
        /// <summary>
        /// Counts the patient's orders so a merge can show what TrasferData will move.
        /// </summary>
        int CountPatientOrders(int patientId);
        /// <summary>
        /// Counts the patient's requisitions before a merge.
        /// </summary>
        int CountPatientRequsitions(int patientId);
        /// <summary>
        /// Counts the patient's standing orders before a merge.
        /// </summary>
        int CountPatientStandingOrders(int patientId);
        /// <summary>
        /// Counts the call rules tied to the patient before a merge.
        /// </summary>
        int CountCallRules(int patientId);

        /// <summary>
        /// Transfers all patient data from one to another
        /// </summary>
        /// <param name="originPatientId"></param>
        /// <param name="duplicatePatientID"></param>
        void TrasferData(int originPatientId, int duplicatePatientID);

        /// <summary>
        /// Deletes the duplicated patient and related items.
        /// </summary>
        /// <param name="duplicatePatientID">The duplicated patient identifier.</param>
        void DeletePatient(int duplicatePatientID);
    }
}
