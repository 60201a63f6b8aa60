using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Checks that a patient can be worked on: the patient is not blocked, and the patient's
    /// client is active and not blocked. The same checks, in the same order and with the same
    /// messages, as the order form's patient workflow.
    /// </summary>
    internal static class PatientValidation
    {
        /// <summary>
        /// Shows the message of the first check that fails and returns false; returns true when
        /// all pass.
        /// </summary>
        internal static bool ValidatePatientById(int patientId)
        {
            using (PatientService patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                if (patientService.IsBlocked(patientId))
                {
                    MessageDialogs.ShowMessage(Resources.ChooseUnblockedPatientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", null);
                    return false;
                }
                if (!patientService.IsClientActiveByPatient(patientId))
                {
                    MessageDialogs.ShowMessage(Resources.ChooseActivePatientClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", null);
                    return false;
                }
                if (patientService.IsClientBlockedByPatient(patientId))
                {
                    MessageDialogs.ShowMessage(Resources.ChooseUnblockedClientAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", null);
                    return false;
                }
            }
            return true;
        }
    }
}
