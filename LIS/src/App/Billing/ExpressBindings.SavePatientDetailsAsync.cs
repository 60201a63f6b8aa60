using LIS.Express.Forms.MasterFiles.PatientForTesting;

namespace App.Billing
{
    internal partial class ExpressBindings : EntityEditForm
    {
        /// <summary>
        /// Once the patient details are saved, the patient's comment fields are saved with them.
        /// </summary>
        private void SavePatientDetailsAsync(PatientDetails patientDetails)
        {
            SavePatientComments();
        }
    }
}
