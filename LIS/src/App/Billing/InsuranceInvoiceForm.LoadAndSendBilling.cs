/*
 * Moves the orders of insurance invoices into billing and carries out related billing actions from
 * the invoice form. Status changes go through an OrderService created from the provider service
 * and disposed by a using block, and the matching DTOs in memory are updated afterwards so the
 * grids show the new state. Selected invoices first pass through FilterInvoices, which marks
 * matches as Discarded and clears the grid selection, and SendInsuranceBilling then runs on the
 * thread pool. Travel fees and ordering physicians are written through TravelFeeService and
 * ChargeService, and DispatchOrderJobs picks a Hangfire action for each order from its job status.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using AutoMapper;
using DevExpress.XtraEditors;
using DevExpress.XtraReports.UI;
using DevExpress.XtraSplashScreen;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.TravelFees;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.LIS.Environment;
using MIVITIX.LIS.Scheduling.Hangfire.Jobs.Jobs.Orders;
using MIVITIX.LIS.System.Server.Services;
using LIS.Services.Hangfires;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        /// <summary>
        /// Runs on a thread-pool thread when called from ProcessSelectedInvoices, so it touches
        /// only the DTO list and the service, not the grid.
        /// </summary>
        private void SendInsuranceBilling(ref List<InvoiceInsuranceDTO> invoiceInsurances)
        {
            var orders = invoiceInsurances;
            // Only invoices flagged InsuranceChargePostingBlocked have their orders sent to the
            // service; for example, a list of orders 1, 2 and 3 where only 2 is flagged updates
            // order 2 alone in storage.
            var orderIds = orders.Where(io => io.InsuranceChargePostingBlocked).Select(io => io.OrderId).ToList();

            // With no flagged invoice, no service is created and every DTO keeps its BillingMode
            // and JobStatus, including any Discarded mark set by FilterInvoices.
            if (!orderIds.Any())
                return;

            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // Both updates take the same ids; the billing system status is written before the
                // job status.
                orderService.UpdateBillingSystemStatus(BillingSystemStatus.ReadyForBilling, orderIds);
                orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.Billing);

                // The local values are set on every invoice in the list, not only the flagged
                // ones, and replace any Discarded mark they carried.
                foreach (var invoiceInsurance in invoiceInsurances)
                {
                    invoiceInsurance.BillingMode = BillingSystemStatus.ReadyForBilling;
                    invoiceInsurance.JobStatus = OrderRequisitionStatus.Billing;
                }
            }
        }

        /// <summary>
        /// Creates the invoices once the required results are complete (SubmitInvoices, Add mode),
        /// through CreateInvoicesAsync (InsuranceInvoiceForm.BillingContexts.cs).
        /// </summary>
        private async Task RunInsuranceAsync()
        {
            await CreateInvoicesAsync();
        }

        private void ScheduleFormAction()
        {
            InvokeOnUiThread3(RaiseSelectionChanged);
        }

        /// <summary>
        /// Sets the orders of all invoices in the grid to ReadyForBilling and Billing, then
        /// reloads the invoices. The reload runs after the service is disposed and the splash is
        /// closed.
        /// </summary>
        private async Task LoadAsync()
        {
            // The splash locks the parent form while the statuses are written.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
            {
                // Only the rows the grid currently shows are moved into billing.
                var orderIds =  invoiceInsurances.GetVisibleRows().Select(invoice => invoice.OrderId).ToList();
                orderService.UpdateBillingSystemStatus(BillingSystemStatus.ReadyForBilling, orderIds);
                orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.Billing);
            }
            SplashHelper.CloseSplash(true);
            this.RefreshAsync();
        }

        /// <summary>
        /// The new physician is stored for all charges in one service call, and the local charges
        /// are changed only after that call returns; a null physician throws on its Id before
        /// anything is stored.
        /// </summary>
        private void AssignOrderingPhysician(List<ChargeInsuranceDTO> currentChargeInsurance, OrderingPhysicianDTO currentOrderingPhysician)
        {
            using(var chargeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ChargeService>())
                chargeService.UpdateOrderingPhysician(currentChargeInsurance.Select(c=>c.ChargeId),currentOrderingPhysician.Id);
            
            foreach (var chargeInsurance in currentChargeInsurance)
                chargeInsurance.OrderingPhysician = currentOrderingPhysician;
        }

        private void ApplyTravelFee(StatusEventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, "Generating Invoice.....", ResourceStrings.GetString2(338988), false, true, ParentFormState.Unlocked);
            // The same travel fee is added to every order whose id the grid returns.
            var orderIds  = invoiceInsurances.GetRowIds().ToList();

            // The event arguments carry the fee in crossed fields: Code becomes the billing units
            // and Count becomes the travel fee id, so Code 2 and Count 7 add fee 7 with 2 billing
            // units.
            var medicalAssistanceLevel = e.Code;
            var travelFeeCategory      = e.Count;

            var travelFeeOrders = new List<M2MBillingTravelFeeOrderDTO>()
            {
                new M2MBillingTravelFeeOrderDTO()
                {
                    TravelFeeId  = travelFeeCategory,
                    BillingUnits = medicalAssistanceLevel
                }
            };

            // The service is created before the using block, which still disposes it when the
            // block ends.
            var travelFeeService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<TravelFeeService>();

            using (travelFeeService)
            {
                // Wait blocks the calling thread until the travel fees are added, so the service
                // is not disposed while the task still uses it. Exceptions surface wrapped in an
                // AggregateException.
                Task.Run(()=> travelFeeService.AddTravelFeeFastToOrder(orderIds, travelFeeOrders)).Wait();
            }

            // Reached only when the travel fee task finishes without an exception.
            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Generates the invoices of the selected rows.
        /// </summary>
        private async void OnFormLoaded(object sender, EventArgs e)
        {
            // Invoices are generated for the selected invoices by CreateInvoicesAsync
            // (InsuranceInvoiceForm.BillingContexts.cs), which asks for confirmation first.
            await CreateInvoicesAsync();
        }

        private void OnAnimationTick(object sender, EventArgs e)
        {
            // Each tick stores the next loader frame in currentFrame, which OnFormClosing
            // disposes.
            currentFrame = loaderGif.GetNextFrame();
            var recordCount = invoiceInsurances.GetRowCount();
            // The focus moves through every row from first to last, so the last row ends focused;
            // with no rows the focus does not change.
            for (int i = 0; i < recordCount; i++)
            {
                invoiceInsurances.SetFocusedRow(i);
            }
        }

        private async void OnFormClosing(object sender, CancelEventArgs e)
        {
            // The grid is detached from its data before the form is torn down.
            invoiceGrid.DataSource = null;
            // The loader animation is stopped and the last frame it handed out (a clone the
            // caller must dispose) is released.
            refreshTimer.Stop();
            // The handler returns to the closing event at this await, so the close goes on before
            // Dispose runs; with ConfigureAwait(false), Dispose and GC.Collect may then run on a
            // thread-pool thread.
            await Task.Run(() => currentFrame?.Dispose()).ConfigureAwait(false);
            Dispose();
            GC.Collect();
        }

        private void ProcessSelectedInvoices(List<InvoiceInsuranceDTO> invoices)
        {
            if (!invoices.Any())
                return;

            // Select-all stays disabled here once at least one invoice is passed.
            invoiceGrid.EnableSelectAll(false);
            var currentInvoiceInsurances = FilterInvoices(invoices);
            // The order ids are recorded as pending before the background send starts.
            pendingIds.AddRange(currentInvoiceInsurances.Select(io => io.OrderId).ToArray());
            // The task is not awaited, so this method returns at once and ContinueIfNotFaulted
            // runs when the send ends.
            var task = Task.Run(() => SendInsuranceBilling(ref currentInvoiceInsurances)).ContinueWith(ContinueIfNotFaulted);
        }

        /// <summary>
        /// Returns the orders that match invoiceFilter, marked Discarded; an empty list comes back
        /// unchanged without touching the grids.
        /// </summary>
        private List<InvoiceInsuranceDTO> FilterInvoices(List<InvoiceInsuranceDTO> orders)
        {
            if (!orders.Any())
                return orders;

            var predicate = this.invoiceFilter;
            var unbilledOrders = orders.Where(predicate).ToList();

            unbilledOrders.ForEach(io => io.BillingMode = BillingSystemStatus.Discarded);
            var discardedOrderIds = unbilledOrders.Select(io => io.OrderId);
            // Selected grid rows with the same OrderId are marked too, since they can be other
            // objects than the ones passed in; with orders 1, 2 and 3 and a filter matching 2, any
            // selected row for order 2 becomes Discarded.
            var activeOrders = invoiceInsurances.GetSelectedRows3().Where(io => discardedOrderIds.Contains(io.OrderId)).ToList();
            foreach (var activeOrder in activeOrders)
                activeOrder.BillingMode = BillingSystemStatus.Discarded;
            // The layout is saved before the selection is cleared and the charge grid is emptied.
            invoiceGrid.SaveLayout(false);
            invoiceGrid.UnSelectAllRow();
            chargeGrid.Clear();
            return unbilledOrders;
        }

        /// <summary>
        /// Starts the automatic refresh without waiting for it; it stops through the token.
        /// </summary>
        public void ExecuteAsync(CancellationToken cancellationToken)
        {
            // The automatic refresh (LoadAutoRefresh, InsuranceInvoiceForm.Events.cs) follows the
            // billing jobs until the token is cancelled; it is not awaited.
            var task = LoadAutoRefresh(cancellationToken);
        }

        private void DispatchOrderJobs(List<InvoiceInsuranceDTO> orders)
        {
            foreach (var order in orders)
            {
                // Each order is handled on its own; an exception from one order stops the loop, so
                // the orders after it are not dispatched.
                switch (order.JobStatus)
                {
                    case OrderRequisitionStatus.Validated:
                        // An order that already has a job is processed again instead of getting a
                        // second job.
                        if (HangfireBackgroundService.ExistOrderJob(order.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { order.Id });
                        }
                        else
                        {
                            // A service is opened only in this branch, because the creation job
                            // needs the main tab of the order.
                            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                            {
                                var mainTab = orderService.GetMainTabDTO(order.Id);
                                var creationParameter = new OrderCreationParameter()
                                {
                                    Id = order.Id,
                                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                    OrderMainTab = mainTab,
                                    IsUpdate = false,
                                    CreateDocument = SettingsStore.GetGeneralSetting().CreateAutomaticOrderDocuments,
                                    UserId = UserAuthenticator.CurrentUserId
                                };
                                // The billing job takes its header billing status from the same
                                // main tab read above.
                                var billingParameter = new OrderBillingParameter()
                                {
                                    Id = order.Id,
                                    LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                    HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                                    HeaderBillingStatus = mainTab.BillingStatus
                                };
                                // Creation and billing parameters are enqueued together as one
                                // order job.
                                var validate = HangfireBackgroundService.EnqueueOrderJob(creationParameter, billingParameter);
                            }
                        }

                        break;
                    case OrderRequisitionStatus.Scheduled:
                        if (HangfireBackgroundService.ExistOrderJob(order.Id))
                        {
                            HangfireBackgroundService.ProcessOrders(new[] { order.Id });
                        }
                        else
                        {
                            // A scheduled order without a job gets a billing job only, without the
                            // creation step.
                            var parameters = new OrderBillingParameter()
                            {
                                Id = order.Id,
                                LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                                HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                            };
                            HangfireBackgroundService.EnqueueOrderBillingJob(parameters);
                        }

                        break;
                    case OrderRequisitionStatus.Billing:
                        // Orders already in billing get a new billing job each time, with no check
                        // for an existing one.
                        var success = HangfireBackgroundService.EnqueueOrderBillingJob(new OrderBillingParameter()
                        {
                            Id = order.Id,
                            LISConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(133863)).ConnectionString,
                            HangfireConnectionString = ProfileService.Instance.GetSqlConnection(ResourceStrings.GetString2(259044)).ConnectionString,
                        });
                        break;
                    // The order of case labels has no effect in C#, so PendingApproval below is
                    // matched before this default; any other status throws.
                    default:
                        throw new ArgumentOutOfRangeException();
                    case OrderRequisitionStatus.PendingApproval:
                        // No Actions Needed
                        break;
                }
            }
        }
    }
}
