/*
 * Backs the billing charge menu's editor launch, close check, charge reordering, reloads and
 * teardown. The Update methods store checksums on the invoice and charge DTOs, and OnClosing later
 * recomputes them through the Has...Mismatch methods to decide whether to warn about changes. The
 * stored values must therefore be refreshed after data loads or saves, or the close prompt will
 * report stale differences. Charge checksums cover modifier, price and unit count. Invoice
 * checksums cover the ordered sequence of charge, CPT code and order ids, so adding, removing or
 * reordering charges changes them.
 */
namespace App.Billing {
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using Castle.Core.Internal;
    using DevExpress.XtraBars;
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.Logging.NLog;

    internal partial class BillingChargeMenu : ScannerForm
        {

        private void OpenChargeEditor(object sender, ItemClickEventArgs e)
        {
            // Single() throws unless the charge source holds exactly one row; a charge id of 0
            // returns early and no editor opens.
            var _DataSourceAssigned = chargeSource.GetRows().Single();

            if (_DataSourceAssigned.ChargeId == 0)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Locked);
            // The splash stays up while the editor is constructed and closes just before the modal
            // dialog appears; the dialog result is not used.
            using (var chargeForm = new BillingRuleEditForm(_DataSourceAssigned.ChargeId))
            {
                SplashHelper.CloseSplash(true);
                var result = WinFormsHelpers.ShowDialogTracked(chargeForm, this.ParentForm);
            }
        }

        private IList<ModifierDTO> GetActiveModifiers()
        {
            return GlobalConfiguration.Current.Services.Get<IProviderService>().Create<ModifierService>().GetActives().ToList();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            try
            {
                if (!e.Cancel)
                {
                    // Closing is refused while loading, and the change check is skipped.
                    if (IsLoading)
                    {
                        MessageDialogs.ShowMessage(ResourceStrings.GetString2(339129), ReviewStage.Approved, MessageBoxButtons.OK, "", this);
                        e.Cancel = true;
                        return;
                    }

                    // Short-circuit evaluation means invoice checksums are computed only when
                    // every charge checksum matches.
                    var hasDataChanged = HasChargeChecksumMismatch() || HasInvoiceChecksumMismatch();

                    // Close is cancelled only when data changed and the user answers No; any other
                    // answer, or no change, lets the form close.
                    e.Cancel = hasDataChanged && NotificationDialogs.ShowNotification(ItemStyle.Enabled, DialogResult.Yes, this) == DialogResult.No;
                }

                base.OnClosing(e);
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed; if one is thrown before base.OnClosing,
                // that call is skipped.
                LISLogger.WriteErrorLog(ex);
            }
        }

        private bool HasChargeChecksumMismatch()
        {
            // Only visible rows flagged IsInvoice are checked, and the first mismatching charge
            // ends the scan.
            foreach (var invoiceClientPatient in invoiceSource.GetVisibleRows().Where(toInvoice => toInvoice.IsInvoice))
            {
                foreach (var chargeClientPatient in invoiceClientPatient.Charges)
                {
                    if (!ComputeChargeChecksum(chargeClientPatient).Equals(chargeClientPatient.CheckSum))
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private bool HasInvoiceChecksumMismatch()
        {
            foreach (var invoiceClientPatient in invoiceSource.GetVisibleRows().Where(toInvoice => toInvoice.IsInvoice).ToList())
            {
                if (!ComputeInvoiceChecksum(invoiceClientPatient).Equals(invoiceClientPatient.CheckSum))
                {
                    return true;
                }
            }

            return false;
        }

        private void UpdateChargeChecksums(IEnumerable<InvoiceClientPatientDTO> ledgerTypesSource = null)
        {
            // A null argument defaults to a snapshot of all visible rows; non-invoice rows are
            // still filtered out below.
            ledgerTypesSource = ledgerTypesSource ?? invoiceSource.GetVisibleRows().ToList();
            foreach (var chargeClientPatient in ledgerTypesSource
                         .Where(toInvoice => toInvoice.IsInvoice).SelectMany(toInvoice => toInvoice.Charges))
            {
                chargeClientPatient.CheckSum = ComputeChargeChecksum(chargeClientPatient);
            }
        }

        private void UpdateInvoiceChecksums(IEnumerable<InvoiceClientPatientDTO> ledgerTypesSource = null)
        {
            ledgerTypesSource = ledgerTypesSource ?? invoiceSource.GetVisibleRows().ToList();

            foreach (var invoiceClientPatient in ledgerTypesSource.Where(toInvoice => toInvoice.IsInvoice))
            {
                invoiceClientPatient.CheckSum = ComputeInvoiceChecksum(invoiceClientPatient);
            }
        }

        private string ComputeChargeChecksum(ChargeClientPatientDTO dtoValueToCalc)
        {
            // Fields are joined without separators, e.g. modifier "25", price 10, units 2 gives
            // "25102" before hashing.
            return Checksum.GetCheckSum(string.Format("{0}{1}{2}", dtoValueToCalc.Modifier, dtoValueToCalc.Price, dtoValueToCalc.NumberOfUnits));
        }

        private string ComputeInvoiceChecksum(InvoiceClientPatientDTO dtoValueToCalc)
        {
            var value = string.Empty;
            foreach (var charge in dtoValueToCalc.Charges)
            {
                // Charge order matters: two charges swapped yield a different string and checksum;
                // an invoice with no charges hashes the empty string.
                value += $"{charge.ChargeId}{charge.CptCodeId}{charge.OrderId}";
            }
            return Checksum.GetCheckSum(value);
        }

        private void RefreshInvoiceGrid()
        {
            // Selected invoices whose order id appears among the row ids are set to Pending, the
            // layout is saved before the refresh, and charges for all those ids are reloaded into
            // the cleared charge grid.
            var orderIds = invoiceSource.GetRowIds().ToList();
            var invoices = invoiceSource.GetSelectedRows3().Where(toInvoice => orderIds.Contains(toInvoice.OrderId));
            invoices.ToList().ForEach(toInvoice => toInvoice.OrderJobStatus = OrderRequisitionStatus.Pending);
            invoiceSource.SaveLayout();
            ScheduleRefresh();
            chargeGrid.Clear();
            LoadChargesInBatches(orderIds);
        }

        private void OnReorderCompleted(Task task)
        {
            // The task argument is ignored, so reordering runs whatever the task's outcome.
            ReorderCharges();
        }

        private void ReorderCharges()
        {
            // The service is disposed right after the reorder call; charges come only from visible
            // invoice rows.
            using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceClientService>())
            {
                var charges = invoiceSource.GetVisibleRows().Where(x => x.IsInvoice).SelectMany(i => i.Charges);
                service.ReorderCharges(charges);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
                // Cancel signals any work observing this token before the sources it may use are
                // disposed.
                cancellation?.Cancel();
                modifiers?.Clear();
                presenter?.Dispose();
                // Grid handlers are detached before the data sources are disposed.
                invoiceGrid.ValueChanged -= MissingTypeChanged;
                chargeGrid.ValueChanged -= MissingTypeChanged;
                invoiceSource?.Dispose();
                chargeSource?.Dispose();
            }
            base.Dispose(disposing);
        }

        private void TryReloadCharges()
        {
            // Reload requests made during an active load are dropped, not queued.
            if (IsLoading)
            {
                return;
            }
            LoadCharges(false);
        }

        private void SetPendingOrderStatus(IList<InvoiceClientPatientDTO> invoices)
        {
            // Orders already Completed keep their status; every other invoice is reset to Pending.
            foreach (var invoice in invoices.Where(toInvoice => toInvoice.OrderJobStatus != OrderRequisitionStatus.Completed))
            {
                invoice.OrderJobStatus = OrderRequisitionStatus.Pending;
            }
        }
    }
}
