/*
 * Lets a user attach a travel fee to the orders selected in the grid, or remove travel fees from
 * them, either with or without a comment. Each handler collects the selected order ids and does
 * nothing when none are selected. It shows a locking splash while a dialog is built, closes it
 * before the dialog appears, then shows it again while the service call runs on a background task.
 * The UI thread resumes after the await to close the splash and, in two of the handlers, refresh
 * the parent view.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using AutoMapper;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;

using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    internal partial class BillingOrderExporter : GridForm
    {


        /// <summary>
        /// Asks for a transportation fee and its billing units, then links that fee to every
        /// selected order in a single service call.
        /// </summary>
        private async void Menu_AssignTravelFee_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Ids are not de-duplicated here, so repeated selections pass repeated ids to the
            // service.
            var billingOrderIds = GetSelectedOrders().Select(x => x.Id).ToList();

            if (billingOrderIds.Any())
            {
                // The splash covers building the fee form and is closed right after construction,
                // before the modal dialog is shown.
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                // The fee type is fixed to transportation fee, so this menu never offers other fee
                // types.
                TravelFeeType travelFeeType = TravelFeeType.TransportationFee;

                using (var frmTravelFees = new TravelFeeForm2(travelFeeType, null))
                {
                    SplashHelper.CloseSplash(true);

                    if (WinFormsHelpers.ShowDialogTracked(frmTravelFees, reportGrid.Options) == DialogResult.OK)
                    {
                        // One DTO is built from the dialog's chosen fee and units, and the same
                        // one-item list is applied to all selected ids.
                        M2MBillingTravelFeeOrderDTO travelFeeOrder = new M2MBillingTravelFeeOrderDTO
                        {
                            TravelFeeId = frmTravelFees.TravelFeeId,
                            BillingUnits = frmTravelFees.BillingUnits
                        };
                        SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);

                        // The service work runs off the UI thread; the await brings control back
                        // to the form's thread for the splash and refresh calls.
                        await Task.Run(() =>
                        {
                            // The service is created and disposed inside the background task, so
                            // it never crosses threads.
                            using (var _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
                            {
                                _service.AddTravelFeeMultipleOrders(billingOrderIds, new System.Collections.Generic.List<M2MBillingTravelFeeOrderDTO> { travelFeeOrder });
                            }
                        });

                        SplashHelper.CloseSplash(true);

                        RefreshParentView();
                    }
                }
            }
        }

        /// <summary>
        /// Removes travel fees from the selected orders and records a required comment on each of
        /// them as an internal comment.
        /// </summary>
        private async void Menu_RemoveTravelFee_ItemClick(object sender, ItemClickEventArgs e)
        {
            // Distinct ensures each order gets exactly one internal comment even if it was
            // selected twice.
            var ids = GetSelectedOrders().Select(x => x.Id).Distinct().ToList();

            if (ids.Any())
            {
                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                var frmComment = new CommentDialog
                {
                    Text = ResourceStrings.GetString2(273680)
                };
                string comment;
                // The dialog is created above but disposed by this using block, after its text has
                // been read.
                using (frmComment)
                {
                    frmComment.SetCommentType(LIS.Express.Controls.ButtonComments.TypeComment.Comment);
                    frmComment.SetFormattedText(ResourceStrings.GetString2(273707));

                    SplashHelper.CloseSplash(true);

                    // Cancelling returns before any service call; the splash was already closed,
                    // so nothing is left showing.
                    if (WinFormsHelpers.ShowDialogTracked(frmComment, reportGrid.Options) != DialogResult.OK)
                        return;

                    comment = frmComment.GetFormattedText();
                }

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                // Both services are created on the UI thread and disposed only after the awaited
                // task finishes.
                using (var _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
                using (var orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices>())
                {
                    await Task.Run(() =>
                    {
                        // The fee links are removed and the typed comment is kept as an internal
                        // comment of each order.
                        _service.RemoveTravelFeeMultipleOrders(ids);
                        // For example, three distinct ids produce three comments, each with the
                        // same text, the current local time, the current user and Billing as
                        // origin.
                        orderServices.AddOrUpdateInternalComments(ids.Select(id => new MIVITIX.Core.DataTransferObjects.Common.Comments.OrderInternalCommentDTO
                        {
                            OrderId = id,
                            Text = comment,
                            Date = DateTime.Now,
                            EmployeeId = UserAuthenticator.CurrentUserId,
                            Origin = LocationType.Billing
                        }).ToList());
                    });
                }

                SplashHelper.CloseSplash(true);
            }
        }

        /// <summary>
        /// Removes travel fees from the selected orders without asking for a comment, then
        /// refreshes the view.
        /// </summary>
        private async void Menu_RemoveTravelFee_AdditionalLanguage_ItemClick(object sender, ItemClickEventArgs e)
        {
            var travelFeeOrders = GetSelectedOrders().ToList();
            if (travelFeeOrders.Any())
            {
                var ids = travelFeeOrders.Select(x => x.Id).ToList();

                SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

                using (var _service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
                {
                    await Task.Run(() =>
                    {
                        _service.RemoveTravelFeeMultipleOrders(ids);
                    });
                }

                SplashHelper.CloseSplash(true);

                // The refresh runs after the await, so the grid reloads only once the removal has
                // finished.
                RefreshParentView();
            }
        }
    }

}
