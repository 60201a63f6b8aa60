/*
 * These members load patients into the billing-dates grid, edit the focused patient, and confirm
 * billing. LoadScannedPatients takes the presenter's checked ids and commits the selection. It
 * then either fills an empty grid or appends only the patients not already listed.
 * EditFocusedPatient opens a patient dialog for the focused row and, if it reports an update,
 * reloads that patient and refreshes the row on the UI thread. ConfirmBilling validates the
 * bill-to input, runs UpdateBilling and clears the grid. It then opens the invoice form for the
 * selected billing type, or shows an alert when no ids come back, and finally resets the form.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.Utils;
using DevExpress.Data;
using DevExpress.XtraLayout;
using DevExpress.XtraEditors;
using MIVITIX.Core.BusinessLogic.Interfaces;
using System.Data.Entity;
using MIVITIX.Core.BusinessLogic.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using System.Linq.Expressions;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Constants;

namespace App.Billing
{
    internal partial class BillingDatesForm : ScannerForm
    {
        private async void LoadScannedPatients()
        {
            // The ids are copied to a list before CommitSelection runs, so later steps use the
            // checked ids as they stood at this point.
            List<int> patientsIds = this.presenter.CheckedIds.ToList();
            this.presenter.CommitSelection();
            // On the first load the grid has no source, so the whole loaded list becomes its
            // source.
            if (this.datesGrid.DataSource == null)
            {
                GridControl gridControl = this.datesGrid;
                List<PatientBillingUpdateByDateDTO> result = await this.LoadPatientBillingUpdatesAsync(patientsIds);
                gridControl.DataSource = result;
                return;
            }
            this.datesGridView.BeginUpdate();
            object dataSource = this.datesGrid.DataSource;
            // The append below relies on the existing source being the list set by the first-load
            // branch.
            List<PatientBillingUpdateByDateDTO> patients = dataSource as List<PatientBillingUpdateByDateDTO>;
            // Except drops ids already shown and yields distinct values. For example, checked ids
            // 1, 2, 2, 3 with the grid holding 2 leave only 1 and 3 to load.
            IEnumerable<int> idsToResolve = patientsIds.Except(patients.Select(patient => patient.Id));
            List<PatientBillingUpdateByDateDTO> loadedPatients = await this.LoadPatientBillingUpdatesAsync(idsToResolve.ToList());
            // Rows are added to the bound list in place, so RefreshData is needed for the view to
            // show them, inside the BeginUpdate/EndUpdate bracket.
            patients.AddRange(loadedPatients);
            this.datesGridView.RefreshData();
            this.datesGridView.EndUpdate();
        }

        private async void EditFocusedPatient()
        {
            int focusedRowHandle = this.datesGridView.FocusedRowHandle;
            // With no valid focused row, such as in an empty grid, nothing is opened.
            if (!this.datesGridView.IsValidRowHandle(focusedRowHandle))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406879), false, false, ParentFormState.Locked);
            // The row handle captured here is reused after the dialog to update the same row.
            int id = (int)this.datesGridView.GetRowCellValue(focusedRowHandle, ResourceStrings.GetString2(82514));
            using (PatientForm patientForm = new PatientForm(patient => patient.Id == id))
            {
                // The splash closes once the patient form is built, before the modal dialog
                // appears.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                // Only a dialog that reports Updated leads to a reload.
                if (!patientForm.Updated)
                {
                    return;
                }
                IProviderService providerService = GlobalConfiguration.Current.Services.Get<IProviderService>();
                using (PatientService patientService = providerService.Create<PatientService>())
                {
                    // The fetch runs on a thread-pool thread; a null result leaves the row
                    // unchanged.
                    PatientDTO patientDTO = await Task.Run<PatientDTO>(() => patientService.GetById(id));
                    PatientDTO patientDTO2 = patientDTO;
                    if (patientDTO2 == null)
                    {
                        return;
                    }
                    this.InvokeOnUiThread3(delegate
                    {
                        this.UpdatePatientRow(focusedRowHandle, patientDTO2);
                    });
                }
            }
        }

        private async void ConfirmBilling()
        {
            // Invalid bill-to input marks the control with a required-field error and stops before
            // any billing update.
            if (!this.billToControl.ValidateControls())
            {
                this.RequiredErrorProvider.SetError(this.billToControl, LIS.Properties.Resources.RequiredFieldMessage);
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(406926), false, false, ParentFormState.Locked);
            IList<int> patientsIds = await this.UpdateBilling();
            SplashHelper.CloseSplash(true);
            // The grid is cleared whatever the outcome, so the next LoadScannedPatients takes the
            // first-load branch.
            this.datesGrid.DataSource = null;
            if (patientsIds.Any<int>())
            {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(327245), false, false, ParentFormState.Locked);
                BillingType billTypeSelected = this.billToControl.BillTypeSelected;
                // Each billing type builds its own invoice form from the same ids, and closes the
                // splash before showing it modally. Any other type opens no form.
                switch (billTypeSelected)
                {
                    case BillingType.Insurance:
                        {
                            using (InvoiceInsuranceForm canBillSar = await InvoiceInsuranceForm.CreateAsync(patientsIds, false))
                            {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(canBillSar, this);
                            }
                            break;
                        }
                    case BillingType.Cash:
                        {
                            using (InvoiceForm2 canBillSar2 = await InvoiceForm2.Task_ctor_with_ids(false, patientsIds, true))
                            {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(canBillSar2, this);
                            }
                            break;
                        }
                    case BillingType.Credit:
                        {
                            using (InvoiceForm3 canBillSar3 = await InvoiceForm3.CreateAndRunAsync(false, patientsIds, true))
                            {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(canBillSar3, this);
                            }
                            break;
                        }
                    default:
                        break;
                }
                // This close also covers the default case, where no form closed the splash.
                SplashHelper.CloseSplash(true);
            }
            else
            {
                MessageDialogs.ShowMessage(LIS.Properties.Resources.NoChargesPendingBilledAlert, ReviewStage.Draft, MessageBoxButtons.OK, "", null, new object[0]);
            }
            // The reset runs after both the invoice path and the no-charges alert.
            this.ResetForm2();
        }
    }
}
