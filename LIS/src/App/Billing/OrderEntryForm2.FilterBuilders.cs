/*
 * Turns the order panel's checked worksheets, instruments, employees, order flags and two hold
 * check boxes into vwOrders predicates built by orderService. It also queues the selected orders
 * on background jobs from a toolbar click. Each filter getter returns null when its control has
 * nothing checked, so the service is called only when there is input. The send handler keeps
 * orders whose client has an enabled integration, enqueues one job per order on the Hangfire
 * schedule client, then one HTTP job for the batch, and closes the splash before every result
 * dialog.
 */
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using LIS.Services.Setting;
using LIS.ViewModels.Entities.Instrument;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Vendors.IntegrationPeer;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Logging.NLog;
using MIVITIX.LIS.Scheduling.Hangfire;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Windows.Forms;

namespace App.Billing
{
    internal partial class OrderEntryForm2 : GridForm
    {
        #region Filter

        /// <summary>
        /// With no checked worksheet rows the result stays null and the service is never asked for
        /// a predicate.
        /// </summary>
        private Expression<Func<vwOrders, bool>> GetWorksheetFilter()
        {
            Expression<Func<vwOrders, bool>> filter = null;
            if (this.WorksheetGrid.CheckedIds.Any())
                filter = this.orderService.GetOrdersWorksheetToFilter(this.WorksheetGrid.CheckedIds);
            return filter;
        }

        private Expression<Func<vwOrders, bool>> GetInstrumentFilter()
        {
            Expression<Func<vwOrders, bool>> filter = null;
            // GetCheckedValues is cast to List<object>; each checked value is an instrument name
            // (LoadInstruments), and the service filters on the instrument name.
            IEnumerable<string> checkedValues =
                this.instrumentComboBox.Properties.Items.GetCheckedValues()
                .Cast<string>();

            // Cast is deferred, so the conversion runs here in Any and again whenever the
            // passed-on sequence is enumerated; a non-string value throws InvalidCastException at
            // that point.
            if (checkedValues.Any())
            {
                filter = this.orderService.GetOrdersInstrumentToFilter(checkedValues);
            }

            return filter;
        }

        private Expression<Func<vwOrders, bool>> GetEmployeeFilter()
        {
            Expression<Func<vwOrders, bool>> filter = null;
            // Same pattern, keyed on the employee grid's checked Ids.
            if (this.EmployeeGrid.CheckedIds.Any())
                filter = this.orderService.GetOrdersEmployeeToFilter(this.EmployeeGrid.CheckedIds);
            return filter;
        }

        private Expression<Func<vwOrders, bool>> GetOrderFlagFilter()
        {
            Expression<Func<vwOrders, bool>> filter = null;

            // ConvertAll calls ToString on each checked value, so flags reach the service as
            // strings whatever type the items hold.
            var checkedValues =
                this.orderFlagComboBox.Properties.Items
                    .GetCheckedValues().ConvertAll(x => x.ToString());
            if (checkedValues.Any())
            {
                filter = this.orderService.GetOrderFlagsToFilter(checkedValues);
            }

            return filter;
        }

        private static Expression<Func<vwOrders, string>> BuildCodeSortExpression()
        {
            // Reorders Code as the pairs at positions 4-5, 0-1 and 2-3 followed by the rest, so
            // "ABCDEFGH" becomes "EFABCDGH"; Code needs at least six characters.
            return x => x.Code.Substring(4, 2) + x.Code.Substring(0, 2) + x.Code.Substring(2, 2) + x.Code.Substring(6);
        }

        private Expression<Func<vwOrders, bool>> GetHoldResultFilter()
        {
            Expression<Func<vwOrders, bool>> filter = null;
            // Unticked gives null, not a negated condition; the same holds for the hold-billing
            // box below.
            if (this.flagCheckOne.Checked)
                filter = this.orderService.GetOrderHoldResultToFilter();
            return filter;
        }

        private Expression<Func<vwOrders, bool>> GetHoldBillingFilter()
        {
            Expression<Func<vwOrders, bool>> filter = null;
            if (this.flagCheckTwo.Checked)
                filter = this.orderService.GetOrderHoldBillingToFilter();
            return filter;
        }

        private string GetControlText(LIS.Express.Controls.AdvancedTextEdit.AdvancedTextEdit textEdit)
        {
            return textEdit.Text;
        }

        #endregion Filter

        #region Ixtevo

        private void OnSendReportClick(object sender, ItemClickEventArgs eventArgs)
        {
            var selectedOrders = this.GetSelectedOrders().ToList();

            // Returning before the splash is shown means an empty selection leaves nothing to
            // close.
            if (!selectedOrders.Any())
                return;

            SplashHelper.ShowSplashForm(ParentForm.Owner,
                true, true, ResourceStrings.GetString2(14725),
                ResourceStrings.GetString2(277202), false, false, ParentFormState.Locked);

            var ordersToSend = new List<OrderViewDTO>();
            //Integrations (organization)
            using (var clientIntegrationPeerService =
                   GlobalConfiguration.Current.Services
                       .Get<IProviderService>()
                       .Create<M2MClientIntegrationPeerService>())
            {
                // Integration settings are per client (the healthcare organization), so orders are
                // grouped by ClientId and each group is checked once.
                foreach (var orderGrouped in selectedOrders.GroupBy(x => x.ClientId))
                { 
                    // Clients without an enabled integration are skipped, so none of their orders
                    // are sent.
                    if (!clientIntegrationPeerService.HasEnabledIntegration(orderGrouped.Key,
                            ResourceStrings.GetString2(162440)))
                        continue;

                    var isUseOnlyFinalResults = clientIntegrationPeerService.GetIntegrationPublisherSettingBy(
                        orderGrouped.Key, ResourceStrings.GetString2(162440)).UseOnlyFinalResults;
                    // With UseOnlyFinalResults set, only Final-status orders of that client are
                    // kept; otherwise the whole group is.
                    ordersToSend.AddRange(isUseOnlyFinalResults
                        ? orderGrouped.Where(x => x.Status == MIVITIX.Core.Shared.Enums.OrderStatus.Final)
                        : orderGrouped);
                }
            }

            if (!ordersToSend.Any())
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(Resources.OrderSearchInactiveLPIntegrationFilter,
                    ReviewStage.Approved, MessageBoxButtons.OK, "", ParentForm.Owner);
                return;
            }

            var schedulingService = GlobalConfiguration.Current.Services
                .Get<HangfireScheduleClient>();
            // A missing schedule client means nothing can be queued, so the user is told before
            // any job is created.
            if (schedulingService == null)
            {
                SplashHelper.CloseSplash(true);
                MessageDialogs.ShowMessage(Resources.UnavailableSchedulingService,
                    ReviewStage.Approved, MessageBoxButtons.OK, "", ParentForm.Owner);
                return;
            }

            SplashHelper.SetDescription(ResourceStrings.GetString2(277243));
            var errorOrders = new List<string>();

            // Orders are enqueued one by one so a failing enqueue does not stop the rest; it is
            // logged and its Code kept for the error dialog.
            foreach (var ordersToSendGrouped in ordersToSend)
            {
                try
                {
                    var job = new IxteVoPublisherSendJob();
                    schedulingService.Enqueue(() => job.Execute(ordersToSendGrouped.Id, ordersToSendGrouped.Code));
                }
                catch (Exception ex)
                {
                    LISLogger.WriteErrorLog(ex);
                    errorOrders.Add(ordersToSendGrouped.Code);
                }
            }

            var configuration = SettingsStore.LoadSetting<IxtevoSetting>();
            // Without a stored IxtevoSetting the method ends with the error dialog below, even
            // though per-order jobs may already be queued.
            if (configuration != null)
            {
                var url = string.Concat(configuration.Url, ResourceStrings.GetString2(5932));
                var job = new IxteVoPublisherHttpSendJob();
                // The map covers every order in ordersToSend, including any whose own enqueue
                // failed; a repeated Id makes ToDictionary throw, and the timestamp is UTC at
                // enqueue time.
                schedulingService.Enqueue(() =>
                    job.Execute(url, ordersToSend.ToDictionary(i => i.Id, i => i.Code), DateTime.UtcNow));

                SplashHelper.CloseSplash(true);
                // Any per-order failure replaces the success dialog with one listing the failed
                // Codes joined by ", ".
                if (errorOrders.Any())
                {
                    MessageDialogs.ShowMessage(
                        string.Concat(Resources.ReportSendingError, " ", string.Join(", ", errorOrders)),
                        ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm.Owner);
                    return;
                }

                MessageDialogs.ShowMessage(Resources.SuccessfulReportSent,
                    ReviewStage.Draft, MessageBoxButtons.OK, "", ParentForm.Owner);
                return;
            }

            SplashHelper.CloseSplash(true);
            MessageDialogs.ShowMessage(Resources.ReportSendingError,
                ReviewStage.Submitted, MessageBoxButtons.OK, "", ParentForm.Owner);
        }

        #endregion
    }
}
