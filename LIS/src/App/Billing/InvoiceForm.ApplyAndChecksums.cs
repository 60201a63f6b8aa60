/*
 * Applies the grid's selected invoices, blocks closing while a load is still running, and writes
 * and checks checksums on invoice and charge rows. Apply builds an id filter, updates the matching
 * selected rows, clears the charge grid and starts a load; the pendingTask it leaves behind is
 * what IsBusy and OnClosing read. Each Recalculate method stores checksums built from row fields,
 * and the Has methods rebuild the same kind of string from visible rows and report the first
 * mismatch.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Castle.Core.Internal;
using DevExpress.XtraBars;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Logging.NLog;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm {
        /// <summary>
        /// Selected rows whose charges are unloaded are marked loaded; ToList materializes the
        /// filtered rows before ForEach runs. Any charge edit in progress is then ended.
        /// </summary>
        private void ApplyFilteredUpdates() {
            invoiceSource.GetSelectedRows3().Where(DelegateCache.Instance.AreChargesUnloaded).ToList().ForEach(DelegateCache.Instance.MarkChargesLoaded);
            if (chargeSource.IsEditing) {
                chargeSource.IsEditing = false;
            }
        }

        private void OnApplyClicked(object sender, ItemClickEventArgs e) {
            // The id list holds every row id in the grid, not only the selected ones, so the
            // filter keeps selected rows that appear among those ids.
            InvoiceIdListFilter2 filter = new InvoiceIdListFilter2();
            filter.IdListValues = invoiceSource.GetRowIds().ToList();
            IEnumerable<InvoiceClientPatientDTO> rows = invoiceSource.GetSelectedRows3().Where(filter.ContainsListedInvoiceId);
            rows.ToList().ForEach(DelegateCache.Instance.SetOrderJobInProgress);
            invoiceSource.SaveLayout();
            NotifySelectionChanged();
            chargeGrid2.Clear();
            // The load receives the same id list that filtered the rows above.
            BeginLoad(filter.IdListValues);
        }

        /// <summary>
        /// False when no task was ever started; true only while pendingTask exists and has not
        /// completed.
        /// </summary>
        private bool IsBusy {
            get {
                if (pendingTask != null) {
                    return !pendingTask.IsCompleted;
                }
                return false;
            }
        }

        /// <summary>
        /// Checks for a running load only when nothing has already cancelled the close; an
        /// exception is logged instead of being thrown.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e) {
            try {
                if (!e.Cancel) {
                    bool busy = IsBusy;
                    if (busy) {
                        MessageDialogs.ShowMessage(ResourceStrings.GetString2(339129), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                    }
                    e.Cancel = busy;
                }
                base.OnClosing(e);
            } catch (Exception ex) {
                LISLogger.WriteErrorLog(ex, null);
            }
        }

        /// <summary>
        /// Write-only: one value sets both Enabled and Visible, so the button is never visible but
        /// disabled.
        /// </summary>
        public bool ActionButtonVisible {
            set {
                actionButton.Enabled = value;
                actionButton.Visible = value;
            }
        }

        /// <summary>
        /// Looks only at visible rows that have a charge collection and returns true at the first
        /// charge whose rebuilt checksum differs from its stored CheckSum; with no charges it
        /// returns false.
        /// </summary>
        private bool HasInvalidCharges() {
            IEnumerable<ChargeClientPatientDTO> charges = invoiceSource.GetVisibleRows()
                .Where(DelegateCache.Instance.HasChargeCollection)
                .SelectMany(DelegateCache.Instance.GetChargeSet);
            foreach (ChargeClientPatientDTO charge in charges) {
                // The format string and field order match RecalculateChargeChecksums; if the two
                // differ, no stored checksum can match.
                string values = string.Format(ResourceStrings.GetString2(339222), charge.Deductible, charge.CoPay, charge.CoIns, charge.Price, charge.NumberOfUnits);
                if (!Checksum.GetCheckSum(values).Equals(charge.CheckSum)) {
                    return true;
                }
            }
            return false;
        }

        private bool HasInvalidInvoiceChecksums() {
            foreach (InvoiceClientPatientDTO invoice in invoiceSource.GetVisibleRows().ToList()) {
                // Invoices with null Charges are skipped; an empty list joins to an empty string,
                // which is still compared.
                if (invoice.Charges != null) {
                    string keys = string.Join(ResourceStrings.GetString2(248822), invoice.Charges.Select(DelegateCache.Instance.GetChargeRecordKey).ToArray());
                    if (!Checksum.GetCheckSum(keys).Equals(invoice.CheckSum)) {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// A null argument means all visible rows; an empty sequence is kept as is and changes
        /// nothing.
        /// </summary>
        private void RecalculateChargeChecksums(IEnumerable<InvoiceClientPatientDTO> invoices = null) {
            IEnumerable<InvoiceClientPatientDTO> source = invoices;
            if (invoices == null) {
                source = invoiceSource.GetVisibleRows().ToList();
            }
            foreach (ChargeClientPatientDTO charge in source.SelectMany(DelegateCache.Instance.GetChargesOrEmpty)) {
                string values = string.Format(ResourceStrings.GetString2(339222), charge.Deductible, charge.CoPay, charge.CoIns, charge.Price, charge.NumberOfUnits);
                charge.CheckSum = Checksum.GetCheckSum(values);
            }
        }

        private void RecalculateInvoiceChecksums(IEnumerable<InvoiceClientPatientDTO> invoices = null) {
            IEnumerable<InvoiceClientPatientDTO> source = invoices;
            if (invoices == null) {
                source = invoiceSource.GetVisibleRows().ToList();
            }
            foreach (InvoiceClientPatientDTO invoice in source) {
                // Invoices with null Charges keep whatever CheckSum they already had.
                if (invoice.Charges != null) {
                    string serials = string.Join(ResourceStrings.GetString2(248822), invoice.Charges.Select(DelegateCache.Instance.GetChargeRecordSerial).ToArray());
                    invoice.CheckSum = Checksum.GetCheckSum(serials);
                }
            }
        }
    }
}
