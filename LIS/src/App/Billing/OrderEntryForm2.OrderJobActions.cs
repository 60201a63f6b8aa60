/*
 * Runs grid actions on the billing order entry form: opening the selected order for submission,
 * restarting background jobs for the selected orders, and checking patient eligibility for them.
 * Each handler reads the grid selection through GetSelectedOrders and locks the parent form behind
 * a splash form while the work runs. Small nested holder classes carry order ids or event data
 * into the service calls they make. Those that build their own service get it from the global
 * provider and dispose it when the call ends. Long service calls go through Task.Run so the UI
 * thread stays free while the splash shows.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;

using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using LIS.Express.Forms.Orders.Enums;
using LIS.Properties;
using LIS.Services.Hangfires;

namespace App.Billing
{
    internal partial class OrderEntryForm2
        : GridForm
    {
        /// <summary>
        /// Pairs a service with the order ids to reset. The caller owns the service and must keep
        /// it alive until ResetJobStatus returns.
        /// </summary>
        private sealed class JobStatusResetContext
        {
            public OrderService orderService;
            public List<int> orderIds;

            internal void ResetJobStatus()
            {
                orderService.ForceResetOrderJobStatus(orderIds);
            }
        }

        /// <summary>
        /// Force-resets the job status of OrderIds so their background jobs run again; the order
        /// service lives only for the call.
        /// </summary>
        private sealed class OrderJobRestarter
        {
            public List<int> OrderIds;

            /// <summary>
            /// Builds an OrderService from the global provider, hands it to a JobStatusResetContext
            /// with the same id list, and disposes it by the using block once the reset returns,
            /// including when the reset throws.
            /// </summary>
            internal void RestartJobs()
            {
                using (var service = MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<OrderService>())
                {
                    new JobStatusResetContext { orderService = service, orderIds = OrderIds }.ResetJobStatus();
                }
            }
        }

        private sealed class FilterPopupClosure
        {
            public FilterPopupExcelCustomizeTemplateEventArgs eventArgs;

            /// <summary>
            /// Walks two parents up from the filter popup template and disables that tab page. The
            /// template must sit inside an XtraTabPage two levels up for this cast to yield a page.
            /// </summary>
            internal void DisableTabPage()
            {
                (eventArgs.Template.Parent.Parent as XtraTabPage).PageEnabled = false;
            }
        }

        private sealed class RestoreWaivedChargesContext
        {
            public IEnumerable<int> orderIds;

            internal void RestoreWaivedCharges()
            {
                IBillingOrderServices billingOrderServices =
                    MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<
                            MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<
                            BillingOrderServices>();

                // The finally block disposes the service whether or not the restore throws.
                try
                {
                    billingOrderServices.RestoreWaivedOrderCharges(
                        orderIds
                    );
                }
                finally
                {
                    if (billingOrderServices != null)
                        billingOrderServices.Dispose();
                }
            }
        }

        /// <summary>
        /// Holds one id list shared by two separate billing operations. Each operation creates and
        /// disposes its own service, so the two can be called independently and in any order.
        /// </summary>
        private sealed class BillingContext
        {
            public List<int> orderIds;

            /// <summary>
            /// Creates charges for the listed orders through InvoiceChargeServices. The service is
            /// disposed through IDisposable in the finally block even if charge creation fails.
            /// </summary>
            internal void CreateCharges()
            {
                var invoiceChargeServices =
                    MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<
                            MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<
                            InvoiceChargeServices>();

                try
                {
                    invoiceChargeServices.CreateChargesBySp(
                        orderIds
                    );
                }
                finally
                {
                    if (invoiceChargeServices != null)
                        ((IDisposable)invoiceChargeServices).Dispose();
                }
            }

            /// <summary>
            /// Waives the listed orders with a BillingOrderService created for this call only and
            /// disposed afterward.
            /// </summary>
            internal void WaiveOrders()
            {
                var billingOrderService =
                    MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<
                            MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                        .Create<
                            BillingOrderService>();

                try
                {
                    billingOrderService.WaiveOrders(
                        orderIds
                    );
                }
                finally
                {
                    if (billingOrderService != null)
                        ((IDisposable)billingOrderService).Dispose();
                }
            }
        }

        private sealed class OrderIdContext
        {
            public int orderId;
        }

        private sealed class OrderIdListContext
        {
            public IList<int> orderIdList;
        }

        async private void OnSubmitOrderClick(
            object sender,
            EventArgs e)
        {
            // Only the first selected order is used, even when several rows are selected. With no
            // selection the handler returns before any splash appears.
            OrderViewDTO order = GetSelectedOrders()
               .FirstOrDefault();

            if (order == null) return;

            int orderId =
                order.Id;

            // The splash is shown before the requisition form is constructed, so the locked state
            // covers the form's creation and is closed just before the order loads into it.
            SplashHelper.ShowSplashForm(
                reportGrid.Options,
                true,
                true,
                ResourceStrings.GetString2(14725),
                null,
                false,
                false,
                ParentFormState.Locked);

            using (var dialog = new OrderRequisitionForm2())
            {
                SplashHelper.CloseSplash(true);

                await dialog.ShowOrder(reportGrid.Options, OrderEditSource.Default, orderId, true);

                // Background processing is queued and the grid refreshed only when the dialog
                // reports a change. A cancelled or unchanged dialog leaves both untouched.
                if (dialog.Updated)
                {
                    HangfireBackgroundService.ProcessOrders(new[] { orderId });
                    RefreshView();
                }
            }
        }

        async private void OnRestartOrderJobsClick(
           object sender,
           EventArgs e)
        {
            // The id list is stored on the restarter so the background task reads a fixed snapshot
            // of the selection rather than the live grid.
            var restarter = new OrderJobRestarter();

            restarter.OrderIds = GetSelectedOrders()
                .Select(order => order.Id)
                .ToList();

            // An empty selection returns before the splash is shown, so no lock needs undoing.
            if (!restarter.OrderIds.Any()) return;

            SplashHelper.ShowSplashForm(
                reportGrid.Options,
                true,
                true,
                ResourceStrings.GetString2(14725),
                null,
                false,
                false,
                ParentFormState.Locked);

            // The reset runs on a thread-pool thread. Its service is created and disposed there
            // inside RestartJobs.
            await Task.Run(() => restarter.RestartJobs());

            SplashHelper.CloseSplash(true);

            // The confirmation appears only after the splash closes, so it is not hidden behind
            // the locked state. The grid is not refreshed here.
            MessageDialogs.ShowMessage(
                Resources.RequestSubmitted,
                ReviewStage.Draft,
                MessageBoxButtons.OK,
                "",
                this
            );
        }

        async private void OnCheckEligibilityClick(
            object sender,
            EventArgs e)
        {
            // The selection is materialized once so the id list and the later code lookup both use
            // the same orders.
            var orders = GetSelectedOrders().ToList();

            var orderIds = orders.Select(
                    order =>
                    order.Id)
                .ToList();

            if (!orderIds.Any()) return;

            SplashHelper.ShowSplashForm(
                reportGrid.Options,
                true,
                true,
                ResourceStrings.GetString2(163791),
                ResourceStrings.GetString2(399371),
                false,
                false,
                ParentFormState.Locked
            );

            // The eligibility service is created on the UI thread, used inside Task.Run, and
            // disposed in the finally block.
            var eligibilityLog =
                MIVITIX.LIS.Environment.GlobalConfiguration.Current.Services.Get<
                        MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>()
                    .Create<
                        MIVITIX.Core.BusinessLogic.Services.Billing.Eligibility.EligibilityLogServices>();

            try
            {
                // Initialized so the variable is definitely assigned before it is read after the
                // await. The out argument inside the lambda replaces it with the service's
                // dictionary.
                IDictionary<int, string> eligibilityResults = new Dictionary<int, string>();

                await Task.Run(() =>
                    {
                        eligibilityLog.CheckOrdersPatientEligibility(
                            orderIds,
                            out eligibilityResults);
                    }
                );

                SplashHelper.CloseSplash(true);

                // Display the eligibility check results.
                if (eligibilityResults.Any())
                {
                    // Each result key is matched to the selected order with the same Id, and that
                    // order's Code is prefixed to the result text with a resource separator
                    // between them. For example, key 5 with value "Eligible" and order 5 coded
                    // "A1" gives "A1", the separator, then "Eligible". A key with no matching
                    // order gives a null code, which concatenation treats as empty.
                    var messages =
                        eligibilityResults.Select(
                                entry => orders.Where(
                                         order =>
                                             entry.Key
                                                 == order.Id
                                     )
                                     .Select(
                                         order =>
                                             order
                                                 .Code).FirstOrDefault()
                                 + ResourceStrings.GetString2(13297) + entry
                                     .Value)
                            .ToList();

                    MessageDialogs.ShowMessage(
                        String.Join(Environment.NewLine, messages),
                        ReviewStage.Submitted,
                        MessageBoxButtons.OK,
                        "",
                        reportGrid.Options
                    );
                }

                // The view refreshes even when no results came back, so any changes made by the
                // check are shown.
                RefreshView();
            }
            finally
            {
                if (eligibilityLog != null)
                    ((IDisposable)eligibilityLog).Dispose();
            }
        }
    }
}
