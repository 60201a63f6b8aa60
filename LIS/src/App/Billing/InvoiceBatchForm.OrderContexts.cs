/*
 * Small nested classes that carry state into delegates used by the invoice batch form: loading
 * invoices by order or invoice id, filtering grid rows, taking, querying and releasing order locks
 * through the form's billing session, a background polling loop, and a custom row-indicator
 * painter. Most hold public fields that the caller fills before invoking their one method, and
 * many reach back to the owning form's invoiceList, invoiceGrid or billingSession. The polling
 * loop runs off the UI thread and sends grid and select-all changes through the form's
 * InvokeOnUiThread helpers.
 */
namespace App.Billing
{
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using DevExpress.XtraGrid.Views.Grid;
    using System.Linq;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using System.Drawing;
    using MIVITIX.LIS.Environment;
    using System.Collections.Generic;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using System;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using System.Threading;
    using System.Threading.Tasks;

    internal partial class InvoiceBatchForm : ScannerForm
    {
        private sealed partial class BillingStatusUpdate
        {
            /// <summary>
            /// Two separate service calls: first the billing system status of the ids projected by
            /// GetLisIdNinth is set to Pending, then the job status of the ids projected by
            /// GetLisIdTenth is set to IncompleteProcessing; each projection is materialized to a
            /// list before the call.
            /// </summary>
            internal void UpdateBillingStatus()
            {
                this.OrderEntry.UpdateBillingSystemStatus(BillingSystemStatus.Pending, this.Invoices.Select(DelegateCache.Instance.GetLisIdNinth).ToList());

                this.OrderEntry.UpdateOrderJobStatus(this.Invoices.Select(DelegateCache.Instance.GetLisIdTenth).ToList(), OrderRequisitionStatus.IncompleteProcessing);
            }
        }

        /// <summary>
        /// Owner and OrderIds must be set before ApplyFilter is called, because the predicate reads
        /// OrderIds on every row.
        /// </summary>
        private sealed class OrderIdFilter
        {
            public InvoiceBatchForm Owner;

            public IEnumerable<int> OrderIds;

            public Predicate<InvoiceClientPatientDTO> MatchPredicate;

            internal void ApplyFilter()
            {
                // The predicate is created on first use and stored in MatchPredicate, so later
                // calls pass the same delegate instance to FilterRows.
                this.Owner.invoiceList.FilterRows(this.MatchPredicate ?? (this.MatchPredicate = this.MatchesOrderId));
            }

            internal bool MatchesOrderId(InvoiceClientPatientDTO invoiceClientPatientDTO)
            {
                // Compares the invoice row's Id against the order id set; for example, a row with
                // Id 5 stays visible only if 5 is in OrderIds.
                return this.OrderIds.Contains(invoiceClientPatientDTO.Id);
            }
        }

        private sealed class InvoiceLoader
        {
            public InvoicePatientResponsabilityService ResponsibilityService;

            public OrderIdFilter Filter;

            /// <summary>
            /// Filter must already be assigned, since the order ids come from it; the result is
            /// copied into a new list.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadInvoicesByOrders()
            {
                return this.ResponsibilityService.GetInvoiceByOrders(this.Filter.OrderIds).ToList();
            }
        }

        private sealed class InvoiceResponsibilityContext
        {
            public List<InvoiceClientPatientDTO> Invoices;

            public InvoiceLoader Loader;

            /// <summary>
            /// The invoices are first added to the form's grid list, then charges and checksums are
            /// recalculated for that same batch.
            /// </summary>
            internal void PersistInvoices()
            {
                InvoiceBatchForm owner = this.Loader.Filter.Owner;

                owner.invoiceList.AddRange(Invoices);

                owner.RecalculateCharges(this.Invoices);

                owner.RecalculateInvoiceChecksums(this.Invoices);
            }
        }

        private sealed class ExcludeIdsContext
        {
            public InvoiceBatchForm Owner;

            public IEnumerable<int> OrderIds;

            internal IEnumerable<int> ResolveOrderIds()
            {
                // OrderIds is copied to an array for AcquireLocks in the Order area, and whatever
                // id sequence that call returns is passed back unchanged.
                return this.Owner.billingSession.AcquireLocks<Order>(this.OrderIds.ToArray(), ConcurrenceArea.Order);
            }
        }

        private sealed class ConcurrenceContext
        {
            public InvoiceBatchForm Owner;

            public IEnumerable<int> OrderIds;

            internal Dictionary<int, string> LoadOrderNames()
            {
                // Returns the billing session's map from order id to a string for the given ids in
                // the Order area.
                return this.Owner.billingSession.GetLockOwners<Order>(this.OrderIds, ConcurrenceArea.Order);
            }
        }

        private sealed class OrderLockReleaser
        {
            public InvoiceBatchForm Owner;

            public IEnumerable<int> OrderIds;

            internal void ReleaseOrders()
            {
                // Releases the Order-area locks for OrderIds through the same billing session that
                // took them.
                this.Owner.billingSession.ReleaseLocks<Order>(this.OrderIds, ConcurrenceArea.Order);
            }
        }

        private sealed class LoadIdsContext
        {
            public InvoiceBatchForm Owner;

            public IEnumerable<int> OrderIds;

            public IEnumerable<int> ItemOrderIds;

            /// <summary>
            /// Uses OrderIds only; ItemOrderIds is a separate set, read by InvoicesForOrderLoader.
            /// </summary>
            internal Task<IEnumerable<int>> LoadOrderIdsAsync()
            {
                return this.Owner.ExcludeConcurrentIdsAsync(this.OrderIds);
            }
        }

        private sealed class InvoicesForOrderLoader
        {
            public InvoicePatientResponsabilityService ResponsibilityService;

            public LoadIdsContext Filter;

            internal List<InvoiceClientPatientDTO> LoadInvoicesForOrders()
            {
                // Reads ItemOrderIds, not OrderIds, from the linked context.
                return this.ResponsibilityService.GetInvoiceByOrders(this.Filter.ItemOrderIds).ToList();
            }
        }

        private sealed class InvoiceByIdLoader
        {
            public IEnumerable<int> InvoiceIds;

            public InvoicePatientResponsabilityService ResponsibilityService;

            internal List<InvoiceClientPatientDTO> LoadInvoicesById()
            {
                // Queries by invoice ids rather than order ids and materializes the result into a
                // list.
                return this.ResponsibilityService.GetInvoiceByID(this.InvoiceIds).ToList();
            }
        }

        private sealed class LoadTaskClosure
        {
            public InvoiceBatchForm Owner;

            public CancellationToken CancelToken;

            public Action DisableSelectAllAction;

            public Action EnableSelectAllAction;

            /// <summary>
            /// Polls the visible invoices and refreshes the charges of their orders
            /// </summary>
            internal async Task RunPollingAsync()
            {
                // Cancellation is checked once per pass, so the loop ends after the current pass
                // or delay finishes.
                while (!this.CancelToken.IsCancellationRequested)
                {
                    try
                    {
                        // Takes a snapshot of the ids of visible, non-canceled rows on each pass,
                        // so rows added or hidden since the last pass are picked up.
                        var invoiceIds = this.Owner.invoiceList.GetVisibleRows()
                            .Where(DelegateCache.Instance.IsNotCanceled)
                            .Select(DelegateCache.Instance.GetInvoiceIdAlt)
                            .ToArray();

                        if (invoiceIds.Any())
                        {
                            // Select-all is disabled while any qualifying row is visible; the
                            // delegate is cached on first use.
                            this.Owner.InvokeOnUiThread3(this.DisableSelectAllAction ?? (this.DisableSelectAllAction = this.DisableSelectAll));

                            // Both services are created fresh on each pass and disposed when the
                            // using blocks end.
                            using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<OrderService>())
                            using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
                            {
                                // Keeps only job status entries that pass IsStatusThree and takes
                                // their keys as the order ids whose charges are refreshed.
                                var orderIds = orderService.GetOrderJobStatus(invoiceIds)
                                    .Where(DelegateCache.Instance.IsStatusThree)
                                    .Select(DelegateCache.Instance.GetEntryKey)
                                    .ToList();

                                if (orderIds.Any())
                                {
                                    var dictCharges = invoiceService.GetChargesByOrderIds(orderIds);

                                    // Charges are fetched off the UI thread and only UpdateCharges
                                    // is marshaled to it.
                                    this.Owner.InvokeOnUiThread2<Dictionary<int, List<ChargeClientPatientDTO>>>(this.Owner.UpdateCharges, dictCharges);
                                }
                            }
                        }
                        else
                        {
                            // With no qualifying rows, select-all is turned back on.
                            this.Owner.InvokeOnUiThread3(this.EnableSelectAllAction ?? (this.EnableSelectAllAction = this.EnableSelectAll));
                        }

                        // Waits one second between passes; cancelling during the wait throws
                        // OperationCanceledException, which the empty catch swallows so the while
                        // condition can end the loop. Other exceptions are not caught and end the
                        // task.
                        await Task.Delay(1000, this.CancelToken);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
            }

            internal void DisableSelectAll()
            {
                this.Owner.invoiceGrid.EnableSelectAll(false);
            }

            internal void EnableSelectAll()
            {
                this.Owner.invoiceGrid.EnableSelectAll(true);
            }
        }

        private sealed class RowIndicatorClosure
        {
            public RowIndicatorCustomDrawEventArgs EventArgs;

            public InvoiceBatchForm Owner;

            internal void DrawRowIndicator(object row)
            {
                if (!(row is InvoiceClientPatientDTO invoiceClientPatientDTO))
                {
                    return;
                }

                // Any row whose JobStatus string differs from the string for Finished gets a
                // loading frame centered in the indicator cell; e.g. bounds Y 100, height 20 and
                // frame height 16 give Y = 100 + 10 - 8 = 102.
                if (invoiceClientPatientDTO.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.Finished, true))
                {
                    // Clears the indicator's image index so the default glyph does not appear
                    // under the loading frame.
                    this.EventArgs.Info.ImageIndex = -1;

                    var xy = new Point
                    {
                        Y = this.EventArgs.Bounds.Y + (this.EventArgs.Bounds.Size.Height / 2) - this.Owner.currentLoadingFrame.Size.Height / 2,

                        X = this.EventArgs.Bounds.X + (this.EventArgs.Bounds.Size.Width / 2) - this.Owner.currentLoadingFrame.Size.Width / 2
                    };

                    // The default indicator is painted first, then the frame is drawn over it, and
                    // Handled stops the grid from painting the cell again.
                    this.EventArgs.Painter.DrawObject(this.EventArgs.Info);

                    this.EventArgs.Cache.DrawImage(this.Owner.currentLoadingFrame, xy);

                    this.EventArgs.Handled = true;
                }
            }
        }

        /// <summary>
        /// Carries only a set of order ids for delegates that need nothing else.
        /// </summary>
        private sealed class OrderIdContext
        {
            public IEnumerable<int> OrderIds;
        }

        private sealed class OrderLoadContext
        {
            public InvoicePatientResponsabilityService ResponsibilityService;

            internal IEnumerable<int> GetOrderPatientResponsibilityIds()
            {
                return this.ResponsibilityService.GetOrderPatientResponsability();
            }
        }

        private sealed class NonRequisitionFilter
        {
            public IEnumerable<int> OrderIds;

            /// <summary>
            /// Requisition invoices are rejected whatever their id; others match only when their Id
            /// is in OrderIds.
            /// </summary>
            internal bool MatchesNonRequisitionOrder(InvoiceClientPatientDTO invoiceClientPatientDTO)
            {
                if (!invoiceClientPatientDTO.IsRequisition)
                {
                    return this.OrderIds.Contains(invoiceClientPatientDTO.Id);
                }

                return false;
            }
        }

        private sealed partial class NonRequisitionInvoiceQuery
        {
            public InvoicePatientResponsabilityService PatientResponsabilityService;

            /// <summary>
            /// Supplies the order ids that the non-requisition filter checks.
            /// </summary>
            public NonRequisitionFilter Context;
        }
    }
}
