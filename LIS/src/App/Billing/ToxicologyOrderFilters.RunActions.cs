using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    // Toolbar handlers of the order grid (ToxicologyOrderFilters.OrderBarItems.cs), doing the jobs of the same
    // items (same name/caption ids and icons) of the billing order list (BillingOrderExporter.OrderGridColumns.cs).
    internal partial class ToxicologyOrderFilters
    {
        /// <summary>
        /// Assigns the travel fee chosen in the travel fee dialog to every selected order, then
        /// refreshes the grid. Does nothing when no order is selected or the dialog is cancelled.
        /// </summary>
        private async void RunValidateActionAsync(object sender, EventArgs e)
        {
            var orderIds = toxicologyOrders.GetItems().Select(x => x.Id).ToList();
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var travelFeeForm = new TravelFeeForm2(TravelFeeType.TransportationFee, null))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(travelFeeForm, gridEditor.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                var travelFeeOrder = new M2MBillingTravelFeeOrderDTO
                {
                    TravelFeeId = travelFeeForm.TravelFeeId,
                    BillingUnits = travelFeeForm.BillingUnits
                };
                SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
                await Task.Run(() =>
                {
                    using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
                    {
                        service.AddTravelFeeMultipleOrders(orderIds, new System.Collections.Generic.List<M2MBillingTravelFeeOrderDTO> { travelFeeOrder });
                    }
                });
                SplashHelper.CloseSplash(true);
            }

            RefreshOrders();
        }

        /// <summary>
        /// Removes the travel fee of the selected orders and keeps the comment the user enters as an
        /// internal comment of each order. Cancelling the comment dialog changes nothing.
        /// </summary>
        private async void RunCancelActionAsync(object sender, EventArgs e)
        {
            var orderIds = toxicologyOrders.GetItems().Select(x => x.Id).Distinct().ToList();
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            string comment;
            using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(273680) })
            {
                commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(commentDialog, gridEditor.ParentForm) != DialogResult.OK)
                {
                    return;
                }

                comment = commentDialog.GetFormattedText();
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.TravelFeeService>())
            using (var orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderServices>())
            {
                await Task.Run(() =>
                {
                    service.RemoveTravelFeeMultipleOrders(orderIds);
                    orderServices.AddOrUpdateInternalComments(orderIds.Select(id => new OrderInternalCommentDTO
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
            RefreshOrders();
        }

        /// <summary>
        /// Opens the charge editor for the first selected order; the grid is refreshed only when the
        /// editor reports unsaved changes.
        /// </summary>
        private async void RunCloseActionAsync(object sender, EventArgs e)
        {
            var selectedOrder = toxicologyOrders.GetItems().FirstOrDefault();
            if (selectedOrder == null)
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await ChargeOrderForm.CreateAsync(selectedOrder.Id, true))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
                if (form.HasUnsavedChanges)
                {
                    RefreshOrders();
                }
            }
        }

        /// <summary>
        /// Shows the comments of the selected orders; the grid is not refreshed.
        /// </summary>
        private async void RunPrintActionAsync(object sender, EventArgs e)
        {
            var orderIds = toxicologyOrders.GetItems().Select(x => x.Id).ToList();
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = await OrderCommentsForm.CreateAsync(orderIds))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, gridEditor.ParentForm);
            }
        }

        /// <summary>
        /// Cancels the export of the selected orders, then refreshes the grid.
        /// </summary>
        private async void RunPatientActionAsync(object sender, EventArgs e)
        {
            var orderIds = toxicologyOrders.GetItems().Select(x => x.Id).ToList();
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), LIS.Properties.Resources.SavingChanges, false, false, ParentFormState.Locked);
            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                await Task.Run(() => billingOrderService.CancelExportedOrders(orderIds));
            }

            SplashHelper.CloseSplash(true);
            RefreshOrders();
        }

        /// <summary>
        /// Creates the missing charges of the selected orders, then waives them (no charge), then
        /// refreshes the grid. Does nothing when no order is selected.
        /// </summary>
        private async void RunReviewActionAsync(object sender, EventArgs e)
        {
            var orderIds = toxicologyOrders.GetItems().Select(x => x.Id).ToList();
            if (!orderIds.Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(gridEditor.ParentForm, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            await Task.Run(() =>
            {
                using (var invoiceChargeServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceChargeServices>())
                {
                    invoiceChargeServices.CreateChargesBySp(orderIds);
                }
            });
            await Task.Run(() =>
            {
                using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
                {
                    billingOrderService.WaiveOrders(orderIds);
                }
            });
            SplashHelper.CloseSplash(true);
            RefreshOrders();
        }
    }
}
