/*
 * Adds four async handlers to the billing form. One attaches an internal comment to the
 * requisitions in the grid. One opens a single requisition and reloads it if it changed. One lets
 * the user pick requisitions for mass billing and swaps them into the grid. One confirms billing
 * through a batch saver. Three of them share the requisitions grid, and most wrap awaited work in
 * a locked splash form that they close afterwards.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Requisitions;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;


namespace App.Billing
{
    internal partial class OrderBillingForm
    {
        // Asynchronously adds an internal comment to the selected requisitions
        private async void AddInternalComment()
        {
            var commentAdder = new InternalCommentAdder();
            string text = commentButton.GetSelectionKey();

            // An empty selection key returns before the splash form is shown, so there is nothing
            // to close.
            if (string.IsNullOrEmpty(text))
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(304632), false, true, ParentFormState.Locked);

            // Every row that GetRows returns contributes its Id to the comment target list.
            commentAdder.RequisitionIds = requisitions.GetRows().Select(r => r.Id).ToList();

            commentAdder.Comment = new RequisitionInternalCommentDTO
            {
                Text = text,
                Date = DateTime.Now,
                EmployeeId = UserAuthenticator.CurrentUserId,
                Origin = LocationType.LIS,
                Active = true
            };

            using (var requisitionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<RequisitionService>())
            {
                commentAdder.Service = requisitionService;

                // The save runs on a thread-pool thread, and because it sits inside the using
                // block the service is not disposed until the await finishes.
                await Task.Run(() => commentAdder.SaveInternalComments());

                commentButton.ClearComments();
                SplashHelper.CloseSplash(true);
            }
        }

        // Opens the selected requisition and reloads it when it was updated
        private async void OpenSelectedRequisition()
        {
            // Single throws unless GetRows returns exactly one row, so this needs exactly one
            // requisition in the grid.
            var requisition = requisitions.GetRows().Single();

            using (var updater = new ExpressOrderRequisitionForm())
            {
                await updater.OpenRequisitionAsync(requisition.Id, true, this);

                if (updater.Updated)
                {
                    // Only this one id is reloaded, and only when the requisition form reports
                    // Updated.
                    await LoadRequisitionsByIdsAsync(new[] { requisition.Id });
                }
            }
        }

        // Asynchronously performs a massive billing task for selected requisitions
        private async void RunMassiveBilling()
        {
            var filter = new RequisitionIdFilter3();

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);

            string message = string.Empty;
            // The informational message is passed to the dialog only in the Billed status;
            // otherwise it stays empty.
            if (billingStatus == BillingStatus.Billed)
            {
                message = Resources.MassiveBillingInfoUpdate;
            }

            using (var selection = await ClientGlassSorter.CreateAsync(message, RequisitionStatus.Completed, RequisitionStatus.Received))
            {
                // This first splash covers only the dialog's creation and is closed before the
                // dialog is shown.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(selection, this);

                filter.AllowedIds = selection.SelectedRequisitionIds.ToList();
                // If the dialog yields no ids, the method returns before the second splash is
                // shown.
                if (!filter.AllowedIds.Any())
                {
                    return;
                }

                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(347991), false, true, ParentFormState.Locked);

                // The grid is filtered with IsAllowed before the fetch and with ContainsId after
                // it, and then the fetched requisitions are appended.
                requisitions.FilterRows(filter.IsAllowed);
                var reloadedRequisitions = await FetchRequisitionsAsync(filter.AllowedIds);
                requisitions.FilterRows(filter.ContainsId);
                requisitions.AddRange(reloadedRequisitions);

                SplashHelper.CloseSplash(true);
            }
        }

        // Creates the invoice and applies the billing to the requisitions in batches
        private async void ConfirmBilling()
        {
            var updater = new BillingRequisitionUpdater();
            updater.Owner = this;
            updater.Request = BuildBillingRequest();

            // Nothing is saved when the check returns false.
            if (!await CheckBillingAsync(updater.Request))
            {
                return;
            }

            var saver = new BatchSaver2(this, 200, null, null, 1);
            // The handler is attached before SaveItems starts, so the completion event cannot be
            // missed.
            saver.SaveCompleted += ReloadRequisitions;
            // The saver passes the request's requisition ids to updater.ApplyBilling.
            saver.SaveItems(updater.Request.RequisitionIds, updater.ApplyBilling);
        }
    }
}
