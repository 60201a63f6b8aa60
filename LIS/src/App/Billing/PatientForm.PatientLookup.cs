/*
 * Runs patient actions for the selected grid row or SelectedId: look up an address, save comments,
 * edit diagnoses, and open order or requisition workflows. Most actions show a splash screen,
 * validate the patient, load data, close the splash, and then open a dialog or workflow. Each
 * method is async void, so callers cannot await it or catch its exceptions. Every validating
 * method checks SelectedId before calling ValidatePatientById.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing
{
    internal partial class PatientForm : GridForm
    {
        private async void PatientLookupAsync()
        {
            // Takes the first selected row that is a PatientDTO; OfType skips rows of other types,
            // and an empty selection gives null, which ends the method.
            PatientDTO patient = reportGrid.MainGridView.GetSelectedRows().Select(reportGrid.MainGridView.GetRow).OfType<PatientDTO>().FirstOrDefault();
            if (patient == null)
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
            using (AddressSearchForm patientDialog = new AddressSearchForm(patient))
            {
                // Loading runs while the splash is shown, and the splash closes before the modal
                // dialog opens so it cannot sit over it.
                await patientDialog.InitializeDataAsync();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientDialog, this);
            }
        }

        private async void SaveCommentsAsync()
        {
            CommentSaveJob job = new CommentSaveJob();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(251710), false, true, ParentFormState.Unlocked);
            // SelectedId must hold a value here, since Value throws InvalidOperationException when
            // it is null. Each comment field is read from busyIndicator by a key taken from
            // ResourceStrings.
            job.comment = new PatientCommentDTO
            {
                Id = SelectedId.Value,
                RequisitionsComment = busyIndicator.GetFieldValue(ResourceStrings.GetString2(304687)),
                OrderEntryAlert = busyIndicator.GetFieldValue(ResourceStrings.GetString2(281691)),
                StatementsComment = busyIndicator.GetFieldValue(ResourceStrings.GetString2(304726)),
                InvoicesComment = busyIndicator.GetFieldValue(ResourceStrings.GetString2(304761)),
                OtherComment = busyIndicator.GetFieldValue(ResourceStrings.GetString2(281722))
            };
            // The save runs on the thread pool so the UI thread stays free, and the continuation
            // closes the splash afterwards.
            await Task.Run(new Action(job.SaveComments));
            SplashHelper.CloseSplash(true);
        }

        private async void EnableAndRefreshAsync()
        {
            if (SelectedId.HasValue)
            {
                // The button is enabled only when an id exists; with no id, nothing changes.
                diagnosesButton.Enabled = true;
                EditDiagnoses(SelectedId.Value);
            }
        }

        private async void ProcessIdAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(404982), false, false, ParentFormState.Unlocked);
            // The HasValue check short-circuits, so validation never receives a null id, and the
            // splash is closed before the early return.
            if (!SelectedId.HasValue || !PatientValidation.ValidatePatientById(SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            using (OrderRequisitionForm2 loader = new OrderRequisitionForm2())
            {
                // The splash closes before the workflow starts, because the workflow waits on the
                // user.
                SplashHelper.CloseSplash(true);
                await loader.ShowActiveOrdersWorkFlow(this, SelectedId.Value);
            }
        }

        private async void ProcessIdWithOrderAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(405015), false, false, ParentFormState.Unlocked);
            if (!SelectedId.HasValue || !PatientValidation.ValidatePatientById(SelectedId.Value))
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            using (ExpressOrderRequisitionForm scheduleLoader = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await scheduleLoader.ShowRequisitionAsync(SelectedId.Value, null);
            }
        }

        private async void LoadAndShowDialogAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(405060), false, false, ParentFormState.Unlocked);
            // The id is read once, so the one that was validated is the one passed on, even if
            // SelectedId changes across the awaits.
            int? patientId = SelectedId;
            if (!patientId.HasValue || !PatientValidation.ValidatePatientById(patientId.Value))
            {
                SplashHelper.CloseSplash(true);
                return;
            }
            using (SelectPatientForm dialog = await SelectPatientForm.CreateAsync())
            {
                await dialog.InitializeOrdersAsync(patientId.Value);
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(dialog, this);
            }
        }
    }
}
