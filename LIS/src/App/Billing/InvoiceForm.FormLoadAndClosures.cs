using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.Core.BusinessLogic.Services.Billing;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        /// <summary>
        /// Gives back the invoice locks this form took (see DictionaryClosure.GetOrderIds) once
        /// the close goes ahead; the runner itself is disposed with the form.
        /// </summary>
        private async void OnFormClosingAsync(object sender, CancelEventArgs e)
        {
            if (e.Cancel)
            {
                return;
            }
            var invoiceIds = invoiceSource.GetVisibleRows().Select(DelegateCache.Instance.GetInvoiceId).ToList();
            await Task.Run(() => backgroundRunner.ReleaseLocks<Order>(invoiceIds, ConcurrenceArea.Invoice));
        }

        /// <summary>
        /// Reload request of the reload button and the charges grid: the form's invoice rows are
        /// loaded and bound again.
        /// </summary>
        private async void LoadFormAsync(object sender, EventArgs e)
        {
            await ApplyInvoicesAsync();
        }

        /// <summary>
        /// Takes the invoice locks for the ids and returns the ones this form may go on with.
        /// </summary>
        private Task<List<int>> FilterIdsAsync(IEnumerable<int> ids)
        {
            return Task.Run(() => backgroundRunner.AcquireLocks<Order>(ids, ConcurrenceArea.Invoice).ToList());
        }

        /// <summary>
        /// For the ids another user holds, the user holding each one.
        /// </summary>
        private Task<Dictionary<int, string>> LoadErrorMessagesAsync(IEnumerable<int> ids)
        {
            return Task.Run(() => backgroundRunner.GetLockOwners<Order>(ids, ConcurrenceArea.Invoice));
        }

        /// <summary>
        /// Gives back the locks of invoices that leave the list.
        /// </summary>
        private void RemoveOrders(IEnumerable<int> ids)
        {
            backgroundRunner.ReleaseLocks<Order>(ids, ConcurrenceArea.Invoice);
        }

        private IEnumerable<ChargeClientPatientDTO> GetChargesOfInvoice(InvoiceClientPatientDTO invoice)
        {
            return invoice.Charges ?? Enumerable.Empty<ChargeClientPatientDTO>();
        }

        /// <summary>
        /// The sensitivity editor takes the sensitivity charges only.
        /// </summary>
        private bool IsSpecificChargeType(ChargeClientPatientDTO charge)
        {
            return charge.ChargeType == BillingCharge.Sensitivity;
        }

        private int GetChargeId(ChargeClientPatientDTO charge)
        {
            return charge.ChargeId;
        }

        private bool HasZeroAmountCharge(InvoiceClientPatientDTO invoice)
        {
            return invoice.Charges != null && invoice.Charges.Any(charge => charge.Amount == decimal.Zero);
        }

        private bool HasNoZeroAmountCharges(InvoiceClientPatientDTO invoice)
        {
            return !HasZeroAmountCharge(invoice);
        }

        /// <summary>
        /// Links each charge of the incoming row back to that row, so charge edits reach the
        /// grid's own invoice object.
        /// </summary>
        private void PrepareInvoiceForLoad(InvoiceClientPatientDTO invoice)
        {
            invoice.Charges?.ToList().ForEach(charge => charge.Parent = invoice);
        }
            /// <summary>
        /// Swaps the given orders' rows for the freshly loaded invoices, reapplies the invoice
        /// filter and starts the background charge load for those orders (the path
        /// LoadInvoicesByChargesAsync takes).
        /// </summary>
        private sealed class ApplyInvoicesClosure
        {
            public InvoiceForm Form;

            public IEnumerable<int> OrderIds;

            public IList<InvoiceClientPatientDTO> Invoices;

            internal void ResetInvoiceSelection()
            {
                var orderIds = OrderIds.ToList();
                Form.invoiceSource.FilterRows(invoice => orderIds.Contains(invoice.Id));
                Form.invoiceSource.AddRange(Invoices);
                Form.ResetInvoiceSelection();
                if (orderIds.Any())
                {
                    Form.loadCount = 0;
                    Form.BeginLoad(orderIds);
                }
            }
        }

        /// <summary>
        /// Loads the charges of the orders in batches of 100 on the pool and hands each batch to
        /// AssignCharges as it arrives.
        /// </summary>
        private sealed class ParallelChargeProcessor
        {
            public InvoiceForm Form;

            public IEnumerable<int> OrderIds;

            public bool IncludeAll;

            internal void ProcessChargesInParallel()
            {
                var batches = Form.SplitIntoBatches(OrderIds);
                Parallel.ForEach(batches.GetConsumingEnumerable(), batch =>
                {
                    var charges = Form.GetPatientCharges(batch, IncludeAll);
                    Form.AssignCharges(charges);
                });
            }
        }

        /// <summary>
        /// Moves the progress display on to the number of invoices that have their charges and
        /// redraws the rows that just got them.
        /// </summary>
        private sealed class AssignChargesClosure
        {
            public InvoiceForm Form;

            public IEnumerable<int> SelectedIds;

            internal void AdvanceProgress()
            {
                if (Form.progressBar.Visible)
                {
                    Form.progressBar.Position = Math.Min(Form.loadCount, Form.progressBar.Properties.Maximum);
                }
                if (SelectedIds.Any())
                {
                    Form.invoiceSource.RefreshView();
                }
            }
        }
            private sealed class BillingContext
        {
            public List<int> ChargeIds;

            public List<int> DiagnosisIds;

            public DiagnosisService DiagnosisService;

            internal void AddDiagnosesToOrder()
            {
                DiagnosisService.AddDiagnosisToOrder(ChargeIds, DiagnosisIds);
            }
        }

        private sealed class ChargesFilter
        {
            public IEnumerable<int> SelectedIds;

            internal bool HasSelectedCharges(InvoiceClientPatientDTO invoice)
            {
                return invoice.Charges != null && invoice.Charges.Any(charge => SelectedIds.Contains(charge.Id));
            }
        }
    }
}
