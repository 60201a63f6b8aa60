/*
 * Reacts to a patient account form's grid selection and toolbar actions. OnRowSelected shows or
 * hides transaction-grid columns based on how many rows are selected and whether all of them are
 * invoices with a usable status. The patient-picker, payment and refund handlers each show a
 * locked splash while their dialog is built and close it before the dialog opens. After a change
 * they rerun AccountManagementPatientForm_Load to refresh the form. The picker sets the shared
 * patientId field, and the payment and refund handlers read it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.Shared.Enums.Transactions;
using LIS.Express.Forms.Billing.Enums;

namespace App.Billing
{
    internal partial class AccountManagementPatientForm : ScannerForm
    {
        private void OnRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            // If the selection is not a sequence of these DTOs, an empty sequence is used so the
            // checks below still run.
            var listDto = e.ListDto as IEnumerable<AccountManagementPatientTransactionsDTO> ?? Enumerable.Empty<AccountManagementPatientTransactionsDTO>();
            var transactionType = listDto.ToList().Select(l => l.TransactionType).ToList();
            // This column appears only when a single selected row is an invoice.
            transactionSource.SetColumnsVisibility(e.RowCount == 1 && transactionType.Any(t => t == BillingTransactionType.Invoice), new[] { ResourceStrings.GetString2(334079) });
            // All returns true on an empty sequence, so zero selected rows give true here; the
            // RowCount checks below keep the columns hidden in that case.
            var isAnInvoiceAvailable = transactionType.All(t => t == BillingTransactionType.Invoice);

            // The array is nullable so it can be compared with each row's Status; a null status is
            // not in this list and so does not block availability.
            var statusNotAvailable = new BillingInvoiceStatus?[]
            {
                BillingInvoiceStatus.None,
                BillingInvoiceStatus.Deleted
            };


            // Every selected row must be an invoice and none may be None or Deleted; for example,
            // one deleted invoice among three selected rows hides both columns.
            var invoiceAvailable = isAnInvoiceAvailable && listDto.All(i => !statusNotAvailable.Contains(i.Status));
            transactionSource.SetColumnsVisibility(
                (e.RowCount >= 1) && invoiceAvailable,
                new[] { ResourceStrings.GetString2(334200), ResourceStrings.GetString2(334249) });
            transactionSource.SetColumnsVisibility(e.RowCount == 1, new[] { ResourceStrings.GetString2(334157) });
            transactionSource.SetColumnsVisibility((e.RowCount >= 1), new[] { ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(334108), ResourceStrings.GetString2(334288) });
        }

        private void OnSelectPatient(object sender, EventArgs e)
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var form = new PatientForm())
            {
                form.Source = CommentPermissions.Delete;
                SplashHelper.CloseSplash(true);
                var dialogResult = WinFormsHelpers.ShowDialogTracked(form, this);
                // Closing the picker without a selection leaves patientId and the loaded data
                // unchanged.
                if (!form.SelectedId.HasValue)
                {
                    return;
                }

                patientId = form.SelectedId.Value;
                // Reloading with the new patientId fills the form for the chosen patient.
                AccountManagementPatientForm_Load(this, EventArgs.Empty);
            }
        }

        private void OnReloadRequested(object sender, EventArgs e)
        {
            ClearForm();
        }

        private void OnPaymentClick(object sender, EventArgs e)
        {
            ShowPaymentDialog();
        }

        private void ShowPaymentDialog()
        {
            // While patientId is -1, no credit dialog is opened.
            if (patientId == -1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            using (var creditForm = new AddCreditForm(patientId, Origin.Patient))
            {
                // The splash covers only the dialog's construction and must close before the modal
                // dialog is shown.
                SplashHelper.CloseSplash(true);
                // Only an OK result triggers a reload; cancelling leaves the displayed data as it
                // was.
                if (WinFormsHelpers.ShowDialogTracked(creditForm, this) == DialogResult.OK)
                {
                    AccountManagementPatientForm_Load(this, EventArgs.Empty);
                }
            }
        }

        private void OnAmountPaymentClick(object sender, EventArgs e)
        {
            if (patientId == -1)
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
            // The refundable amount passed to the dialog is parsed from the edit's displayed text
            // using the current culture.
            using (var refundForm = new RefundDialog(patientId, Origin.Patient, decimal.Parse(availableRefundableCreditEdit.Text)))
            {
                SplashHelper.CloseSplash(true);
                if (WinFormsHelpers.ShowDialogTracked(refundForm, this) == DialogResult.OK)
                {
                    AccountManagementPatientForm_Load(this, EventArgs.Empty);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            // The container is disposed only during explicit disposal and only when it exists.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
