/*
 * Handles three actions on the requisition picker, each behind a busy indicator that locks the
 * parent form: opening the patient dialog for the first selected row, tagging the selected
 * requisitions through a relation dialog, and reloading requisitions. Service calls run on the
 * thread pool through Task.Run. Dialogs and SetPickerItems run after each await. Both tag saving
 * and confirmation end in LoadRequisitionsAsync, which refills the picker from either the visible
 * rows or a supplied id list.
 */
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class RequisitionPickerForm : ScannerForm
    {
        private async void OnBlockPatientsClicked(object sender, EventArgs e)
        {
            RequisitionPickerDTO picker = SelectedIds.GetRows().FirstOrDefault();
            // With no selected row the method returns before the busy indicator is shown.
            if (picker == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            int patientId = picker.PatientId;
            // On failed validation the indicator is closed here, because the patient dialog is
            // never created.
            if (!PatientValidation.ValidatePatientById(patientId))
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // The busy indicator is closed on this path before the patient dialog opens.
            using (SelectPatientForm form = await SelectPatientForm.CreateForPatientAsync(patientId))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void OnAdditionalFeeClicked(object sender, EventArgs e)
        {
            var selection = new RequisitionSelection();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            selection.RequisitionIds = SelectedIds.GetRowIds().ToArray();
            using (selection.RequisitionService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                using (var dialog = new RelationDialog())
                {
                    var saveContext = new TagSaveContext();
                    saveContext.TagLoaderContext = selection;
                    // Existing tags are loaded only when exactly one requisition is selected. With
                    // three selected ids, for example, ListIds starts as an empty list.
                    var tagAccess = new TagAccessDbRelation
                    {
                        ListIds = saveContext.TagLoaderContext.RequisitionIds.Length == 1
                            ? await Task.Run(new Func<List<int>>(saveContext.TagLoaderContext.LoadTags))
                            : new List<int>()
                    };

                    saveContext.TagSource = dialog.ShowBrowserForSource<TagDTO, TagEditForm>(tagAccess, ResourceStrings.GetString2(17576), DelegateCache.Instance.ApplyTagSort, false);
                    // The indicator is closed before the modal dialog opens. On any result other
                    // than OK the method returns without saving or reloading.
                    SplashHelper.CloseSplash(true);
                    if (WinFormsHelpers.ShowDialogTracked(dialog, ParentForm) != DialogResult.OK)
                    {
                        return;
                    }

                    SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                    // Saving runs off the UI thread. The reload then uses the edited requisition
                    // ids, not the visible rows.
                    await Task.Run(new Action(saveContext.SaveTags));
                    await LoadRequisitionsAsync(false, saveContext.TagLoaderContext.RequisitionIds);
                    SplashHelper.CloseSplash(true);
                }
            }
        }

        /// <summary>
        /// When useCachedSource is true, ids come from the visible rows and patientIds is ignored,
        /// so null is allowed. Otherwise patientIds supplies the ids, and the tag path passes
        /// requisition ids. ToList builds the list before the service is created.
        /// </summary>
        private async Task LoadRequisitionsAsync(bool useCachedSource, IEnumerable<int> patientIds)
        {
            var loader = new PickerRequisitionLoader();
            loader.RequisitionIds = (useCachedSource
                ? SelectedIds.GetVisibleRows().Select(DelegateCache.Instance.SelectId)
                : patientIds).ToList();
            using (loader.PickerService = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                // The service stays in scope until loading finishes. SetPickerItems then receives
                // the result after the await.
                List<RequisitionPickerDTO> pickers = await Task.Run(new Func<List<RequisitionPickerDTO>>(loader.LoadPickerRequisitions));
                SetPickerItems(pickers);
            }
        }

        private async void OnConfirmClicked(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // Passing true reloads from the visible rows, so the null id list is never read.
            await LoadRequisitionsAsync(true, null);
            SplashHelper.CloseSplash(true);
        }
    }
}
