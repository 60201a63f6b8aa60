using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class BillingDatesForm : ScannerForm
    {
        /// <summary>
        /// Copies the edited patient's names and birth date onto the grid row at rowHandle, as
        /// GetPatientByIds fills them, and redraws that row. A row that is not a patient row is
        /// left unchanged.
        /// </summary>
        private void UpdatePatientRow(int rowHandle, PatientDTO patient)
        {
            if (!(this.datesGridView.GetRow(rowHandle) is PatientBillingUpdateByDateDTO row))
            {
                return;
            }

            row.FullName = patient.LastName + ", " + patient.FirstName;
            row.LastName = patient.LastName;
            row.FirstName = patient.FirstName;
            row.BirthDate = patient.BirthDate;
            this.datesGridView.RefreshRow(rowHandle);
        }
    }
}
