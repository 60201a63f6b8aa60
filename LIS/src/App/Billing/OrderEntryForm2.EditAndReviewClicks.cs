/*
 * Event handlers for the order grid that act on the currently selected orders: edit one order's
 * patient, assign tags to many orders, and open toxicology results or result review. Each handler
 * shows a splash that locks the parent form while it loads data asynchronously. It closes the
 * splash before showing a modal dialog tracked against the grid options. Where data may have
 * changed, it then calls RefreshView.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.AccessDbRelation;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        /// <summary>
        /// Mở form bệnh nhân của đơn hàng đã chọn
        /// </summary>
        private async void EditPatient_Click(object sender, EventArgs e)
        {
            var orderItems = GetSelectedOrders().ToList();
            // Exactly one order must be selected; with zero or several selected, nothing happens.
            if (orderItems.Count != 1)
                return;

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            var patientId = orderItems.First().PatientId;
            // The splash must be closed on this early return, or the parent form would stay
            // locked.
            if (!PatientValidation.ValidatePatientById(patientId))
            {
                SplashHelper.CloseSplash(true);
                return;
            }

            // The splash is closed only after the form finishes loading, so it covers the whole
            // asynchronous load.
            using (var patientForm = await SelectPatientForm.CreateForPatientAsync(patientId))
            {
                SplashHelper.CloseSplash(true);
                DialogResult dialogResultPat = WinFormsHelpers.ShowDialogTracked(patientForm, reportGrid.Options);
            }
        }

        /// <summary>
        /// Cập nhật tag cho các đơn hàng đã chọn
        /// </summary>
        private async void EditTags_Click(object sender, EventArgs e)
        {
            var orderItems = GetSelectedOrders().ToList();
            if (!orderItems.Any())
                return;

            // The ids are materialized once because they are used for the tag lookup, the update
            // and the error log.
            var orderIds = orderItems.Select(x => x.Id).ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var srv = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                using (var tagDialog = new RelationDialog())
                {
                    var tagBarCode = new TagAccessDbRelation()
                    {
                        ListIds = (await Task.Run(() => srv.GetTags(orderIds.First()))).ToList()
                    };
                    var selectedTags = tagDialog.ShowBrowserForSource<TagDTO, TagEditForm>(tagBarCode, ResourceStrings.GetString2(17576), DelegateCache.Instance.SortTagsByCode, false);
                    SplashHelper.CloseSplash(true);
                    // Cancelling returns before the update, so RefreshView is skipped; the using
                    // blocks still dispose the dialog and service.
                    if (WinFormsHelpers.ShowDialogTracked(tagDialog, reportGrid.Options) != DialogResult.OK)
                        return;

                    try
                    {
                        // The update runs off the UI thread to keep the form responsive.
                        await Task.Run(() => srv.UpdateTags(orderIds, selectedTags.GetIds()));
                    }
                    catch (Exception ex)
                    {
                        // A failed update is logged with the order ids and tag ids and is not
                        // rethrown, so the view is still refreshed afterward.
                        LISLogger.WriteErrorLog(ex);
                        LISLogger.WriteErrorLog(ResourceStrings.GetString2(400859) + string.Join(ResourceStrings.GetString2(6235), orderIds) + ResourceStrings.GetString2(400880) + string.Join(ResourceStrings.GetString2(6235), selectedTags.GetIds()));
                    }
                    SplashHelper.CloseSplash(true);
                }
            }
            RefreshView();
        }

        /// <summary>
        /// Mở form kết quả độc chất của các đơn hàng đã chọn
        /// </summary>
        private async void ToxicologyResults_Click(object sender, EventArgs e)
        {
            var orderIds = GetSelectedOrders().ToList().Select(x => x.Id);
            // The checked worksheet and test ids are passed along with the order ids to narrow
            // what the results form loads.
            var worksheetIds = WorksheetGrid.CheckedIds.ToList();
            var testIds = TestGrid.CheckedIds.ToList();
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var resultsForm = await ToxicologyResultsForm.CreateAsync(orderIds, worksheetIds, testIds, SelectionOptions.None))
            {
                SplashHelper.CloseSplash(true);
                DialogResult dialogResult = WinFormsHelpers.ShowDialogTracked(resultsForm, reportGrid.Options);
                // The view refreshes after the dialog closes, whatever result it returned.
                RefreshView();
            }
        }

        /// <summary>
        /// Mở form duyệt kết quả độc chất của các đơn hàng đã chọn
        /// </summary>
        private async void ResultReview_Click(object sender, EventArgs e)
        {
            var orderIds = GetSelectedOrders().ToList().Select(x => x.Id);
            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var reviewForm = await ToxicologyResultReviewForm.CreateFormAsync(orderIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(reviewForm, reportGrid.Options);
                // The view refreshes after review, since reviewing can change order state shown in
                // the grid.
                RefreshView();
            }
        }
    }
}
