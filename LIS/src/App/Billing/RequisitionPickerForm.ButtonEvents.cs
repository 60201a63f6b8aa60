/*
 * Handlers for the requisition picker form's buttons. Most follow one pattern: show a locked
 * splash while a dialog is prepared, close the splash before the dialog opens, then show the
 * splash again while `LoadRequisitionsAsync` refreshes only the affected requisitions. Selected
 * ids are read before any dialog opens, so the refresh targets the rows the user acted on. The
 * load button instead replaces the grid's contents with requisitions chosen in a sorter dialog.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class RequisitionPickerForm : ScannerForm
    {
        private async void OnCollectionDateClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The ids are copied to an array here so the reload after the dialog uses this
            // selection, even if the grid's selection changes in the meantime.
            int[] selected = SelectedIds.GetRowIds().ToArray();

            using (CollectionDateForm form = new CollectionDateForm(selected))
            {
                // The splash is closed before the modal dialog so the parent is not left behind it
                // while the user works in the dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ParentForm);

                // Only an OK result triggers a reload. A cancelled dialog leaves the grid as it
                // is.
                if (form.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    await LoadRequisitionsAsync(false, selected);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OnAuditClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The comments form is built asynchronously while the splash is shown. It is view-only
            // here, so nothing is reloaded afterwards.
            using (RequisitionCommentsForm form = await RequisitionCommentsForm.CreateAsync(SelectedIds.GetRowIds()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, ParentForm);
            }
        }

        private async void OnEditPatientsClicked(object sender, EventArgs e)
        {
            List<int> requisitionIds = SelectedIds.GetRowIds().ToList();
            // The HashSet removes duplicate patients. For example, three selected requisitions
            // belonging to two patients give two patient ids.
            HashSet<int> patientIds = new HashSet<int>(SelectedIds.GetRows().Select(picker => picker.PatientId));

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
            OrderSelectionHelper.EditPatientSelection(this, patientIds);

            // No result from the patient editor is checked, so the selected requisitions are
            // always reloaded to pick up any patient changes.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await LoadRequisitionsAsync(false, requisitionIds);
            SplashHelper.CloseSplash(true);
        }

        private async void OnOpenRequisitionClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // `Single` requires exactly one selected row and throws if none or several are
            // selected.
            int requisitionId = SelectedIds.GetRowIds().Single();

            using (ExpressOrderRequisitionForm form = new ExpressOrderRequisitionForm())
            {
                SplashHelper.CloseSplash(true);
                await form.OpenRequisitionAsync(requisitionId, true, this);

                if (form.DialogResult == DialogResult.OK)
                {
                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    await LoadRequisitionsAsync(false, new[] { requisitionId });
                    // After the reload, the selection is cleared so the refreshed row is not left
                    // selected.
                    RequisitionGrid.UnSelectAllRow();
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        private async void OnEditClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            int requisitionId = SelectedIds.GetRowIds().Single();

            using (OrderRequisitionForm2 form = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);
                // This editor's result is not checked and nothing is reloaded afterwards.
                await form.OpenOrderForm(requisitionId, null);
            }
        }

        private async void OnLoadClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (ClientGlassSorter sorter = new ClientGlassSorter())
            {
                PickerRequisitionLoader loader = new PickerRequisitionLoader();
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(sorter, ParentForm);

                loader.RequisitionIds = sorter.SelectedRequisitionIds.ToList();
                // An empty list, such as from a sorter closed without a choice, returns before any
                // service is created. The splash is already closed at this point.
                if (!loader.RequisitionIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
                // The service is assigned to the loader and disposed by this `using` once the load
                // finishes.
                using (loader.PickerService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
                {
                    // `Task.Run` moves the blocking load off the UI thread. The await then resumes
                    // on the UI thread, so `SetPickerItems` can update the grid.
                    List<RequisitionPickerDTO> pickers = await Task.Run(() => loader.LoadPickerRequisitions());
                    SetPickerItems(pickers);
                    SplashHelper.CloseSplash(true);
                }
            }
        }
    }
}
