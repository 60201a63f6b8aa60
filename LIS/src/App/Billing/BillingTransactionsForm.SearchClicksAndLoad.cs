/*
 * Opens client or patient dialogs limited to the grid's selected transactions, fetches an
 * invoice's report comment on a background task, and applies the view filter when the form loads.
 * Both dialog handlers copy the selection into a list, quietly return when any row is the wrong
 * kind of bill, show a splash while the dialog is built and close it just before showing the
 * dialog modally.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing
{
    internal partial class BillingTransactionsForm : GridForm
    {
        /// <summary>
        /// Open the clients of the selected transactions
        /// </summary>
        private void OnClientFilterClick(object sender, ItemClickEventArgs e)
        {
            // The list lets the check and the id query below work on the same selected rows.
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            // Clients open only when every selected row is an insurance bill; one other row
            // cancels the action.
            if (transactions.Any(DelegateCache.Instance.IsNotInsuranceBill))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273722), false, false, ParentFormState.Unlocked);
            // Rows without a client id are skipped; the query is lazy and runs again for each
            // client the filter tests.
            IEnumerable<int> clientIds = transactions.Where(DelegateCache.Instance.HasClientIdForSummary).Select(DelegateCache.Instance.GetClientIdValue);
            using (var clientForm = new ClientEditForm(client => clientIds.Contains(client.Id)))
            {
                // The splash stays up through the dialog's construction and closes before the
                // modal dialog blocks.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(clientForm, this);
            }
        }

        /// <summary>
        /// Load the report comment of an invoice in the background
        /// </summary>
        private Task<string> FormatReceiptAsync(int invoiceId)
        {
            return Task.Run(() => FetchReportComment(invoiceId));
        }

        /// <summary>
        /// Reads the report comment of one invoice through its own invoice service.
        /// </summary>
        private string FetchReportComment(int invoiceId)
        {
            // Each call creates and disposes its own service, so parallel tasks share no service
            // instance.
            using (var invoiceService = providerService.Create<InvoiceService>())
            {
                return invoiceService.GetInvoiceReportComment(invoiceId);
            }
        }

        /// <summary>
        /// Open the patients of the selected transactions
        /// </summary>
        private void OnPatientSearchClick(object sender, ItemClickEventArgs e)
        {
            List<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            // This is the reverse of the client rule: patients open only when no selected row is
            // an insurance bill.
            if (transactions.Any(DelegateCache.Instance.IsInsuranceBill))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273757), false, false, ParentFormState.Unlocked);
            // Every selected row gives a patient id, with no filter.
            IEnumerable<int> patientIds = transactions.Select(DelegateCache.Instance.GetPatientIdForInsurance);
            using (var patientForm = new PatientForm(patient => patientIds.Contains(patient.Id)))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(patientForm, this);
            }
        }

        /// <summary>
        /// Apply the default view filter when the form loads
        /// </summary>
        private void OnFormLoad(object sender, EventArgs e)
        {
            // Filters by the grid's current view mode.
            ApplySendingStatusFilter(this, new SelectedValueEventArgs(reportGrid.ViewMode));
        }

        private void OnGridMouseUp(object sender, MouseEventArgs e)
        {
        }
    }
}
