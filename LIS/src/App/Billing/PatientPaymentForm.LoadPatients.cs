/*
 * Refreshes the payment form's patient rows from invoice data, releases invoice locks off the UI
 * thread, and opens a billing transactions dialog limited to the form's transaction ids. Both
 * loading paths show a splash screen first and close it before finishing or showing the dialog.
 */
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.LIS.Reports.Express;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Threading.Tasks;
using MIVITIX.LIS.ExpressBasicForm;

namespace App.Billing
{
    internal partial class PatientPaymentForm : ScannerForm
    {

        #region Event

        private async Task LoadPaymentPatientsAsync()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null,
                false, false, ParentFormState.Unlocked);

            var listTransactionId = patients.GetRowIds().ToList();
            // The ids are taken from the current rows before any filtering, so the invoice lookup
            // covers every listed transaction.
            var result = await GetInvoicesInfoAsync(listTransactionId);
            // Only results accepted by the cached positive-net-balance predicate are added to the
            // list below.
            var data = result.Where(DelegateCache.Instance.HasPositiveNetBalance).ToList();

            patients.FilterRows(x => listTransactionId.Contains(x.TransactionId));

            patients.AddRange(data);
            paymentGrid.UnSelectAllRow();
            patients.RefreshView();
            // Selection was cleared above, so the input fields are reset unless an empty selection
            // is allowed.
            if (!allowEmptySelection) { ResetInputFields(); }
            SplashHelper.CloseSplash(true);
        }

        private async Task ProcessIdsAsync(IEnumerable<int> ids)
        {
            // An empty id set returns at once without starting a background task.
            if (!ids.Any())
            {
                return;
            }

            await Task.Run(() => paymentSession.ReleaseLocks<MIVITIX.Core.DataTransferObjects.Billing.Transactions.LockedInvoiceDTO>(ids, MIVITIX.Core.Shared.Enums.ConcurrenceArea.Invoice));
        }

        private async void LoadTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null,
                false, false, ParentFormState.Unlocked);

            // The ids are gathered on a worker thread, and the dialog's filter predicate then
            // matches records against them.
            var transactionIds = await Task.Run(() => GetTransactionIds());

            using (var form = new BillingTransactionsForm(false, x => transactionIds.Contains(x.Id), true, false,
                BillingTransactionsForm.FormKinds.Off, false, null))
            {
                // The splash is closed before the modal dialog opens, so it does not stay over the
                // dialog.
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        #endregion
    }
}
