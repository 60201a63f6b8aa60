using System;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        /// <summary>
        /// Saves the patient being edited through the grid's editor, whose save runs
        /// SavePatientFromForm as its row action. The editor works on the UI thread, so the
        /// returned task is already complete.
        /// </summary>
        private Task SaveChangesAsync()
        {
            if (Content is EntityEditor<Patient, PatientDTO> editor)
            {
                editor.SaveEdited();
            }
            return Task.CompletedTask;
        }

        /// <summary>
        /// The button whose caption is the responsible-party title (hidden string 318589, as on
        /// ResponsiblePartyControl) opens the responsible parties of the selected patient.
        /// </summary>
        private void OnApplyChangesAsync(object sender, EventArgs e)
        {
            EditResponsibleParties();
        }

        /// <summary>
        /// The button captioned like the other screens' cancel button (hidden string 306026) drops
        /// the edit in progress and returns the editor to its idle state.
        /// </summary>
        private void OnRefreshClickAsync(object sender, EventArgs e)
        {
            if (Content is EntityEditor<Patient, PatientDTO> editor)
            {
                editor.CancelEdit();
            }
        }
    }
}
