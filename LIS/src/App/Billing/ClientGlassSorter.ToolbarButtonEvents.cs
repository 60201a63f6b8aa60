/*
 * These handlers run the toolbar actions of the requisition sorter grid, and each one works on the
 * requisitions currently selected in it. Each handler reads the selection, shows a splash form and
 * moves the slow service call onto the thread pool with Task.Run so the UI thread stays
 * responsive. It then closes the splash and reports the result. Two of the actions check patient
 * eligibility or apply additional fees and then reload the grid. The other two restart background
 * jobs and open the AOE answers form, and they leave the grid as it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Eligibility;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Billing.AdditionalFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class ClientGlassSorter : GridForm
    {
        /// <summary>
        /// With no rows selected, the handler returns before the splash is shown, so there is never
        /// a splash left to close.
        /// </summary>
        private async void btRestartJobs_ItemClick(object sender, ItemClickEventArgs e)
        {
            var requisitionIds = this.GetSelectedRequisitions().Select(o => o.Id).ToList();
            if (!requisitionIds.Any())
                return;

            SplashHelper.ShowSplashForm(this.reportGrid.Options,
                true, true,
                ResourceStrings.GetString2(14725), ResourceStrings.GetString2(399318), false,
                false, ParentFormState.Unlocked);

            // The id list is built before the await, so the background call works on a fixed copy
            // of the selection even if the grid changes while it runs.
            await Task.Run(() => global::LIS.Services.Hangfires.HangfireBackgroundService.RestartRequisitionJobs(requisitionIds));

            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(LIS.Properties.Resources.RequestSubmitted, ReviewStage.Draft, MessageBoxButtons.OK, "",
                this.reportGrid.Options);
        }

        private async void btCheckEligibility_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<RequisitionViewDTO> requisitions = this.GetSelectedRequisitions().ToList();
            if (requisitions.Any())
            {
                // Only the ids go to the service, but the full rows are kept in requisitions so
                // error lines can show accession numbers later.
                List<int> list = requisitions.Select(requisitionViewDTO => requisitionViewDTO.Id).ToList();
                SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(163791), ResourceStrings.GetString2(399371), false, false, ParentFormState.Unlocked);
                // The service is created before the try block so that the finally block disposes
                // of it on every path, including when the eligibility check throws.
                EligibilityLogServices eligibilityLogServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<EligibilityLogServices>();
                try
                {
                    Dictionary<int, string> requisitionMessages = new Dictionary<int, string>();
                    await Task.Run(() =>
                    {
                        // A null errors result is treated as empty. For example, with ids 5 and 7
                        // selected and errors holding only key 7, one line is shown, for the
                        // requisition with id 7.
                        eligibilityLogServices.CheckRequisitionsPatientEligibility(list, out IDictionary<int, string> errors);
                        requisitionMessages = new Dictionary<int, string>(errors ?? new Dictionary<int, string>());
                    });
                    SplashHelper.CloseSplash(true);
                    if (requisitionMessages.Any())
                    {
                        // Each entry becomes one line of accession number, separator and message. If a
                        // returned id is not among the selected rows, 0 is shown in place of the
                        // accession number.
                        List<string> messageLines = requisitionMessages.Select(kv => (requisitions.Any(w => w.Id == kv.Key) ? requisitions.First(w => w.Id == kv.Key).AccessionNumber.ToString() : "0") + ResourceStrings.GetString2(13297) + kv.Value).ToList();
                        MessageDialogs.ShowMessage(string.Join(Environment.NewLine, messageLines), ReviewStage.Submitted, MessageBoxButtons.OK, "", this.reportGrid.Options);
                    }
                    // The grid is reloaded whether or not any messages were shown, because the
                    // check may have written new eligibility data.
                    this.RefreshAll();
                }
                finally
                {
                    if (eligibilityLogServices != null)
                        ((IDisposable)eligibilityLogServices).Dispose();
                }
            }
        }

        private async void btAoeAnswers_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Only the first selected requisition is used, and any other selected rows are
            // ignored.
            var requisition = this.GetSelectedRequisitions().FirstOrDefault();
            if (requisition == null)
                return;
            SplashHelper.ShowSplashForm(this.reportGrid.Options, true,
                true, ResourceStrings.GetString2(14725),
                null, false, false, ParentFormState.Unlocked);
            // The form loads its data asynchronously while the splash is visible. The splash is
            // closed only once the form exists, and the using block disposes of the form after its
            // modal dialog returns.
            using (AoeAnswersForm answersForm = await AoeAnswersForm.CreateWithIdAsync(requisition.Id))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(answersForm, this.reportGrid.Options);
            }
        }

        private async void btApplyAdditionalFee_ItemClick(object sender, ItemClickEventArgs e)
        {
            List<int> requisitionIds = this.GetSelectedRequisitions().Select(requisitionViewDTO => requisitionViewDTO.Id).ToList();
            if (!requisitionIds.Any())
                return;

            SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Both services and the dialog are disposed in reverse order of creation when the
            // nested using blocks end, including on the early return after a cancel.
            using (AditionalFeeService additionalFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AditionalFeeService>())
            {
                using (RequisitionServices requisitionServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionServices>())
                {
                    using (RelationDialog relationDialog = new RelationDialog())
                    {
                        // The relation starts with an empty id list, so the fee browser opens with
                        // nothing chosen.
                        AdditionalFeeRelation aditionalFeeRelation = new AdditionalFeeRelation
                        {
                            ListIds = new List<int>()
                        };
                        IRelationEngine relationEngine = relationDialog.ShowBrowserForSource<AditionalFeeDTO, AdditionalFeeForm>(aditionalFeeRelation, ResourceStrings.GetString2(19044), DelegateCache.Instance.ApplyAdditionalFeeGroupSort, false);
                        SplashHelper.CloseSplash(true);
                        // On cancel, the handler returns inside the using blocks, so RefreshAll
                        // further down is skipped and the grid is not reloaded.
                        if (WinFormsHelpers.ShowDialogTracked(relationDialog, this.reportGrid.Options) != DialogResult.OK)
                            return;

                        SplashHelper.ShowSplashForm(this.reportGrid.Options, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Unlocked);
                        List<int> additionalFees = relationEngine.GetIds().ToList();
                        // When no fee is chosen, no update is made, but the saving splash shown
                        // above is still closed.
                        if (additionalFees.Any())
                            await Task.Run(() => requisitionServices.UpdateRequisitionAdditionalFees(requisitionIds, additionalFees));
                        SplashHelper.CloseSplash(true);
                    }
                }
            }
            // The refresh happens after both services and the dialog have been disposed, and only
            // after the user has confirmed the dialog.
            this.RefreshAll();
        }
    }
}
