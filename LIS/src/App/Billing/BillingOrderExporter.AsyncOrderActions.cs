using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;

namespace App.Billing
{
    /// <summary>
    /// Order-action menu items of the billing order list, done as the twin order screen
    /// (BillingOrderActions) does them for the same menu items.
    /// </summary>
    internal partial class BillingOrderExporter
    {
        /// <summary>
        /// Shows the billing transactions of the first selected order.
        /// </summary>
        private async void ConfirmOrdersAsync(object sender, ItemClickEventArgs e)
        {
            var order = GetSelectedOrders().FirstOrDefault();
            if (order == null) { return; }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var transactionService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TransactionService>())
            {
                IList<int> transactionIds = await Task.Run(() => transactionService.GetTransactionsByOrder(order.Id));

                using (var transactionsForm = new BillingTransactionsForm(
                    true,
                    n => transactionIds.Contains(n.Id),
                    false,
                    false,
                    BillingTransactionsForm.FormKinds.Off,
                    false,
                    null))
                {
                    transactionsForm.SetDefaultMode();
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(transactionsForm, reportGrid.Options);
                }
            }
        }

        /// <summary>
        /// Restores the waived charges of the selected orders.
        /// </summary>
        private async void CloseOrdersAsync(object sender, ItemClickEventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(o => o.Id).ToList();
            if (!orderIds.Any()) { return; }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var orderServices = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderServices>())
            {
                await Task.Run(() => orderServices.RestoreWaivedOrderCharges(orderIds));

                SplashHelper.CloseSplash(true);
                RefreshParentView();
            }
        }

        /// <summary>
        /// Moves the selected orders to invoicing and shows the processed orders.
        /// </summary>
        private async void ReviewOrdersAsync(object sender, ItemClickEventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(o => o.Id).ToList();
            if (!orderIds.Any()) { return; }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.CreateInvoice, false))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(ordersForm, reportGrid.Options);
            }

            RefreshParentView();
        }

        /// <summary>
        /// Cancels the export of the selected orders.
        /// </summary>
        private async void ShowFilteredOrdersAsync(object sender, ItemClickEventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(o => o.Id).ToList();
            if (!orderIds.Any()) { return; }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), Resources.SavingChanges, false, false, ParentFormState.Locked);

            using (var billingOrderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<BillingOrderService>())
            {
                await Task.Run(() => billingOrderService.CancelExportedOrders(orderIds));
            }

            SplashHelper.CloseSplash(true);
            RefreshParentView();
        }

        /// <summary>
        /// Blocks the patients of the selected orders (each once) with the comment the user enters.
        /// </summary>
        private async void ShowOrderDocumentsDialogAsync(object sender, ItemClickEventArgs e)
        {
            var patientIds = GetSelectedOrders().Select(o => o.PatientId).Distinct().ToList();
            if (!patientIds.Any()) { return; }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            string commentText;
            using (var commentDialog = new CommentDialog { Text = ResourceStrings.GetString2(273680) })
            {
                commentDialog.SetCommentType(ButtonComments.TypeComment.Comment);
                commentDialog.SetFormattedText(ResourceStrings.GetString2(273707));

                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(commentDialog, reportGrid.Options) != DialogResult.OK)
                {
                    return;
                }

                commentText = commentDialog.GetFormattedText();
            }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var patientService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<PatientService>())
            {
                await Task.Run(() => patientService.BlockPatients(patientIds, new PatientInternalCommentDTO
                {
                    Origin = LocationType.Billing,
                    Date = DateTime.Now,
                    EmployeeId = UserAuthenticator.CurrentUserId,
                    Text = commentText
                }));
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Updates the primary physician of the selected orders.
        /// </summary>
        private async void HandleSearchClickAsync(object sender, ItemClickEventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(o => o.Id).ToList();
            if (!orderIds.Any()) { return; }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() => orderService.UpdatePrimaryPhysicianToOrder(orderIds));
            }

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Force-resets the job status of the selected orders and refreshes the list.
        /// </summary>
        private async void HandleBarItemClickAsync(object sender, ItemClickEventArgs e)
        {
            var orderIds = GetSelectedOrders().Select(o => o.Id).ToList();
            if (!orderIds.Any()) { return; }

            SplashHelper.ShowSplashForm(reportGrid.Options, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);

            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                await Task.Run(() => orderService.ForceResetOrderJobStatus(orderIds));
            }

            SplashHelper.CloseSplash(true);
            RefreshParentView();
        }
    }
}
