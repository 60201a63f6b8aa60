/*
 * Adds the background refresh loop that keeps the patient invoice grid in step with order job
 * progress, and the small holder classes whose fields carry the values each callback needs. The
 * loop reads grid rows whose job status is not completed, sends the unselected ones back to the
 * form for processing and asks the order service which selected orders have finished so their
 * charges can be reloaded. Each pass drives the Select All control through its enable, disable and
 * restore calls. All grid work goes through the form's UI-thread invoke helpers, because the loop
 * runs off that thread. Most holders hand a stored id list to an invoice service, to the form's
 * lock subscription or to a form method.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using System.Threading.Tasks;
    using DevExpress.XtraGrid.Views.Grid;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;

    internal partial class InvoicePatientForm
    {
        private sealed partial class SelectAllController
        {
            /// <summary>
            /// Runs until the controller's token is cancelled, with one pass per delay period. A
            /// cancelled delay is caught, and the loop condition then ends it. Any other exception
            /// leaves the loop and ends the returned task.
            /// </summary>
            internal async Task RunRefreshLoopAsync()
            {
                while (!CancellationToken.IsCancellationRequested)
                {
                    try
                    {
                        // A row counts as pending while its JobStatus string differs from the
                        // string form of COMPLETED. The indicator painter below uses the same
                        // test, so the spinner and this loop agree on which rows are pending.
                        var pendingIds = Owner.invoiceActions.GetRowList()
                            .Where(invoice => invoice.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.COMPLETED, true))
                            .Select(invoice => invoice.Id)
                            .ToArray();

                        // With no pending rows at all, the Select All control is put back to its
                        // normal state instead.
                        if (pendingIds.Any())
                        {
                            var filter = new OrderIdFilter();
                            // Selected ids are left out, so only pending rows the user has not
                            // selected are re-processed here. For example, pending ids {5, 7, 9}
                            // with 7 selected gives {5, 9}.
                            filter.orderIds = pendingIds.Except(Owner.selectedInvoiceIds).ToList();
                            if (filter.orderIds.Any())
                            {
                                // The rows are read again from the grid and matched by id, so
                                // ProcessInvoices gets the current row objects on the UI thread.
                                Owner.InvokeOnUiThread2<List<InvoiceClientPatientDTO>>(
                                    Owner.ProcessInvoices,
                                    Owner.invoiceActions.GetRowList().Where(filter.Matches).ToList());
                            }

                            // While anything is selected, Select All stays disabled and the
                            // selected orders are checked for completion. If nothing is selected
                            // but rows are still pending, Select All is enabled again.
                            if (Owner.selectedInvoiceIds.Any())
                            {
                                Owner.InvokeOnUiThread3(DisableSelectAll);

                                // Both services are created fresh on each pass and disposed when
                                // the block ends.
                                using (var orderService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                    .Create<OrderService>())
                                using (var invoiceService = GlobalConfiguration.Current.Services.Get<IProviderService>()
                                    .Create<InvoicePatientService>())
                                {
                                    // GetOrderJobStatus returns a map from order id to status.
                                    // Only ids whose status equals COMPLETED are kept for the
                                    // charge refresh.
                                    var completedIds = orderService.GetOrderJobStatus(Owner.selectedInvoiceIds)
                                        .Where(entry => entry.Value == OrderRequisitionStatus.COMPLETED)
                                        .Select(entry => entry.Key)
                                        .ToList();

                                    if (completedIds.Any())
                                    {
                                        // refresh charges info
                                        var charges = invoiceService.GetChargesByOrderIds(completedIds);
                                        // UpdateCharges gets the charges keyed by order id and
                                        // runs on the UI thread.
                                        Owner.InvokeOnUiThread2<Dictionary<int, List<ChargeClientPatientDTO>>>(Owner.UpdateCharges, charges);
                                    }
                                }
                            }
                            else
                            {
                                Owner.InvokeOnUiThread3(EnableSelectAll);
                            }
                        }
                        else
                        {
                            Owner.InvokeOnUiThread3(RestoreSelectAll);
                        }

                        // MaxElementAmount is used as the wait in milliseconds between passes.
                        // Cancelling the token cuts the wait short.
                        await Task.Delay(MaxElementAmount, CancellationToken);
                    }
                    catch (OperationCanceledException)
                    {
                    }
                }
            }
        }

        private sealed class OrderIdFilter
        {
            public List<int> orderIds;

            /// <summary>
            /// This is a linear search of orderIds for each row, and the check is false for any id
            /// not in that list.
            /// </summary>
            internal bool Matches(InvoiceClientPatientDTO invoice)
            {
                return orderIds.Contains(invoice.Id);
            }
        }

        private sealed class ChargeFilterScope
        {
            public InvoicePatientForm worker;
            public IEnumerable<int> orderIds;

            /// <summary>
            /// The ids are copied to an array so that the AcquireLocks overload returning ids is
            /// used. The result is passed back unchanged.
            /// </summary>
            internal IEnumerable<int> QueryOrders()
            {
                return worker.chargeSubscription.AcquireLocks<Order>(orderIds.ToArray(), ConcurrenceArea.ORDER);
            }
        }

        private sealed class OrderConcurrencyScope
        {
            public InvoicePatientForm worker;
            public IEnumerable<int> orderIds;

            /// <summary>
            /// Returns a map from order id to name for the given orders under the ORDER area.
            /// </summary>
            internal Dictionary<int, string> GetOrderNames()
            {
                return worker.chargeSubscription.GetLockOwners<Order>(orderIds, ConcurrenceArea.ORDER);
            }
        }

        private sealed class OrderLockScope
        {
            public InvoicePatientForm worker;
            public IEnumerable<int> orderIds;

            /// <summary>
            /// Uses the same lock call as QueryOrders but ignores its result.
            /// </summary>
            internal void LockOrders()
            {
                worker.chargeSubscription.AcquireLocks<Order>(orderIds, ConcurrenceArea.ORDER);
            }
        }

        private sealed class InvoiceByIdLoader
        {
            public int invoiceId;
            public InvoicePatientService invoiceService;

            internal List<InvoiceClientPatientDTO> LoadInvoice()
            {
                return invoiceService.GetInvoiceByID(invoiceId).ToList();
            }
        }

        private sealed class ChargeLoadContext
        {
            public InvoicePatientForm worker;
            public IEnumerable<int> orderIds;

            /// <summary>
            /// The filtering itself happens in the form's async FilterOrdersAsync. This class only
            /// stores its input.
            /// </summary>
            internal Task<IEnumerable<int>> LoadOrderIds()
            {
                return worker.FilterOrdersAsync(orderIds);
            }
        }

        private sealed class ChargeLoadClosure
        {
            public IEnumerable<int> orderIds;
            public InvoicePatientService invoiceService;
            public ChargeLoadContext orderIdsLoader;

            /// <summary>
            /// Loads invoices for the stored ids. The context stored beside them is what gives
            /// ChargeSaveContext its way back to the form.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadInvoicesByOrderIds()
            {
                return invoiceService.GetInvoicesByOrderIds(orderIds.ToArray()).ToList();
            }
        }

        private sealed class ChargeSaveContext
        {
            public List<InvoiceClientPatientDTO> invoices;
            public ChargeLoadClosure scope;

            internal void SaveInvoices()
            {
                // Reaches the form through scope.orderIdsLoader.worker, so both links must be set
                // first. The list is passed by ref, so the invoices field may point to a new list
                // afterward.
                scope.orderIdsLoader.worker.MarkInvoicesAsBilled(ref invoices);
            }
        }

        private sealed class InvoiceLookup
        {
            public InvoicePatientForm worker;
            public InvoiceClientService invoiceClientService;
            public List<int> orderIdList;

            /// <summary>
            /// The single-invoice lookup by the form's orderId is used only when the form is busy
            /// and orderId has a value. Otherwise invoices are loaded for the whole orderIdList.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadInvoices()
            {
                if (!worker.isBusy || !worker.orderId.HasValue)
                {
                    return invoiceClientService.GetInvoicesByOrderIds(orderIdList).ToList();
                }

                return invoiceClientService.GetInvoiceByID(worker.orderId.Value).ToList();
            }
        }

        private sealed class InvoiceMatchFilter
        {
            public InvoiceClientPatientDTO target;

            /// <summary>
            /// Compares by Id only, so another DTO instance for the same invoice also matches.
            /// </summary>
            internal bool MatchesTarget(InvoiceClientPatientDTO invoice)
            {
                return invoice.Id == target.Id;
            }
        }

        private sealed class RequisitionIndicatorPainter
        {
            public RowIndicatorCustomDrawEventArgs indicatorArgs;
            public InvoicePatientForm worker;

            /// <summary>
            /// Rows that are not invoice DTOs, or whose job is completed, are left to the grid's
            /// normal indicator drawing.
            /// </summary>
            internal void PaintRequisitionIndicator(object row)
            {
                var invoice = row as InvoiceClientPatientDTO;
                if (invoice == null)
                {
                    return;
                }

                if (invoice.JobStatus != EnumHelper.ValueToString(OrderRequisitionStatus.COMPLETED, true))
                {
                    // Clearing the image index lets the default cell background draw without its
                    // row glyph before the spinner frame goes on top.
                    indicatorArgs.Info.ImageIndex = -1;
                    var location = new Point();
                    // Centers the frame in the indicator cell. For bounds Y=100 and height 20 with
                    // a 16-pixel frame, Y = 100 + 10 - 8 = 102.
                    location.Y = indicatorArgs.Bounds.Y + indicatorArgs.Bounds.Size.Height / 2 - worker.loaderFrame.Size.Height / 2;
                    location.X = indicatorArgs.Bounds.X + indicatorArgs.Bounds.Size.Width / 2 - worker.loaderFrame.Size.Width / 2;
                    indicatorArgs.Painter.DrawObject(indicatorArgs.Info);
                    indicatorArgs.Cache.DrawImage(worker.loaderFrame, location);
                    // Marking the event handled stops the grid from drawing its own indicator over
                    // the spinner.
                    indicatorArgs.Handled = true;
                }
            }
        }

        private sealed class BatchContext
        {
            public InvoicePatientForm worker;
            public IEnumerable<int> orderIds;

            /// <summary>
            /// True only for a non-requisition invoice whose Id is in the batch. Every requisition
            /// invoice gives false.
            /// </summary>
            internal bool IsNonRequisitionInList(InvoiceClientPatientDTO invoice)
            {
                if (!invoice.IsRequisition)
                {
                    return orderIds.Contains(invoice.Id);
                }

                return false;
            }
        }

        private sealed class NonRequisitionInvoicesLoader
        {
            public InvoicePatientService invoiceService;
            public BatchContext filter;

            /// <summary>
            /// Loads by the batch's ids alone, without applying IsNonRequisitionInList.
            /// </summary>
            internal List<InvoiceClientPatientDTO> LoadNonRequisitionInvoices()
            {
                return invoiceService.GetInvoicesByOrderIds(filter.orderIds.ToArray()).ToList();
            }
        }

        private sealed class NonRequisitionInvoicesSaver
        {
            public List<InvoiceClientPatientDTO> invoices;
            public NonRequisitionInvoicesLoader loader;

            internal void SaveNonRequisitionInvoices()
            {
                // Reaches the form through loader.filter.worker. The ref call may swap in a new
                // list for invoices.
                loader.filter.worker.MarkInvoicesAsBilled(ref invoices);
            }
        }

        private sealed class InvoiceListSaver
        {
            public InvoicePatientForm worker;
            public List<InvoiceClientPatientDTO> invoices;

            internal void SaveInvoiceList()
            {
                // Sends the stored invoices to the form's DispatchOrderJobs method.
                worker.DispatchOrderJobs(invoices);
            }
        }

        private sealed partial class ExcludedIdsScope
        {
            /// <summary>
            /// Holds the form and a set of ids to exclude. The code that reads them sits in the
            /// other part of this class.
            /// </summary>
            public InvoicePatientForm worker;
            public IEnumerable<int> excludedIds;
        }
    }
}
