using System.Collections.Generic;
using System.Drawing;
using DevExpress.XtraGrid.Views.Grid;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class InsuranceInvoiceForm : ScannerForm
    {
        // Select-all state of the invoice grid while the automatic refresh (LoadAutoRefresh)
        // tracks running billing jobs, as InvoiceInsuranceForm2's refresh loop sets it.
        /// <summary>
        /// Reloads the selected invoices' charges from the service (as InvoiceInsuranceForm2's
        /// ReloadAsync reloads its invoices); not awaited by callers.
        /// </summary>
        private async void RefreshAsync()
        {
            await ReloadSelectedInvoicesAsync();
        }

        /// <summary>
        /// Moves the orders of the given invoices to billing preview (ReadyForBillingPreview
        /// billing and job status) with the caller's service, as SendInsuranceBilling moves
        /// blocked invoices to billing; the caller then sets the same values on the grid rows.
        /// </summary>
        private void UpdateBillingStatuses(OrderService orderService, List<InvoiceInsuranceDTO> invoices)
        {
            var orderIds = invoices.Select(invoice => invoice.OrderId).ToList();
            orderService.UpdateBillingSystemStatus(BillingSystemStatus.ReadyForBillingPreview, orderIds);
            orderService.UpdateOrderJobStatus(orderIds, OrderRequisitionStatus.ReadyForBillingPreview);
        }

        /// <summary>
        /// State of GetPendingOrderIdsAsync: the orders are locked for this form (as
        /// GetOrdersByIds locks them), so other screens cannot edit them while they are billed.
        /// </summary>
        private sealed class OrderLoader
        {
            public InsuranceInvoiceForm Owner;
            public IEnumerable<int> OrderIds;

            internal IEnumerable<int> LoadOrders()
            {
                return Owner.billingState.AcquireLocks<Order>(OrderIds.ToArray(), ConcurrenceArea.BillInvoiceForm);
            }
        }

        /// <summary>
        /// State of ExcludeConcurrentOrdersAsync: the names of the orders other users hold (as
        /// GetOrderNamesByIds reads them).
        /// </summary>
        private sealed class ConcurrenceContext
        {
            public InsuranceInvoiceForm Owner;
            public IEnumerable<int> LookupOrderIds;

            internal Dictionary<int, string> LoadOrderNames()
            {
                return Owner.billingState.GetLockOwners<Order>(LookupOrderIds, ConcurrenceArea.BillInvoiceForm);
            }
        }

        /// <summary>
        /// State of DrawRowIndicator: once the row is loaded, an invoice whose job has not
        /// completed gets the current loader frame in its indicator cell (drawn as in
        /// GvInvoice_CustomDrawRowIndicator); other rows keep the default indicator.
        /// </summary>
        private sealed class RowIndicatorContext
        {
            public RowIndicatorCustomDrawEventArgs DrawArgs;
            public InsuranceInvoiceForm Owner;

            internal void DrawRowIndicator(object row)
            {
                if (!(row is InvoiceInsuranceDTO invoice) || invoice.JobStatus == OrderRequisitionStatus.Completed || Owner.currentFrame == null)
                {
                    return;
                }

                DrawArgs.Info.ImageIndex = -1;
                var imagePoint = new Point(
                    DrawArgs.Bounds.X + DrawArgs.Bounds.Size.Width / 2 - Owner.currentFrame.Size.Width / 2,
                    DrawArgs.Bounds.Y + DrawArgs.Bounds.Size.Height / 2 - Owner.currentFrame.Size.Height / 2);
                DrawArgs.Painter.DrawObject(DrawArgs.Info);
                DrawArgs.Cache.DrawImage(Owner.currentFrame, imagePoint);
                DrawArgs.Handled = true;
            }
        }

        /// <summary>
        /// State of CreateInvoicesAsync: the invoices and charges are sent to the insurance
        /// invoice service with the billing settings read on the UI thread.
        /// </summary>
        private sealed class InvoiceCreationContext
        {
            public InvoiceInsuranceService InvoiceService;
            public List<InvoiceInsuranceDTO> InvoiceInsurances;
            public List<ChargeInsuranceDTO> ChargeInsurances;
            public int InvoiceType;
            public bool ShouldSave;
            public List<int> SelectedIds;

            internal IList<int> CreateInvoiceBatch()
            {
                return InvoiceService.CreateInvoices(InvoiceInsurances, ChargeInsurances, InvoiceType, ShouldSave);
            }

            /// <summary>
            /// True for an invoice of the batch (matched by the key SelectedIds was built with).
            /// </summary>
            internal bool IsSelected(InvoiceInsuranceDTO invoice)
            {
                return SelectedIds.Contains(DelegateCache.Instance.GetInvoiceSlotKey(invoice));
            }
        }

        /// <summary>
        /// State of SubmitInvoices: the required results still missing for the invoices.
        /// </summary>
        private sealed class InvoiceInsuranceContext
        {
            public IEnumerable<InvoiceInsuranceDTO> Invoices;
            public InvoiceInsuranceService InvoiceService;

            internal List<RequiredResultDTO> GetRequiredResults()
            {
                return InvoiceService.CheckMissingInfo(Invoices);
            }
        }

        private void DisableSelectAllRows()
        {
            invoiceGrid.EnableSelectAll(false);
        }

        private void EnableSelectAllRows()
        {
            invoiceGrid.EnableSelectAll(true);
        }

        private void ReenableSelectAllRows()
        {
            invoiceGrid.EnableSelectAll(true);
        }

        /// <summary>
        /// The charges of orders whose billing job completed replace the charges of their invoice
        /// rows (keyed by order id); those orders are no longer tracked and the grid is redrawn.
        /// </summary>
        private void UpdateCompletedCharges(Dictionary<int, List<ChargeInsuranceDTO>> chargesByOrder)
        {
            foreach (var invoice in invoiceInsurances.GetRowList())
            {
                if (chargesByOrder.TryGetValue(invoice.OrderId, out var charges))
                {
                    charges.ForEach(charge => charge.Parent = invoice);
                    invoice.Charges = charges;
                    invoice.JobStatus = OrderRequisitionStatus.Completed;
                    chargeIds.Remove(invoice.OrderId);
                }
            }

            invoiceInsurances.RefreshView();
        }
    }
}
