using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraBars;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    /// <summary>
    /// Toolbar handlers of the patient payment grid (BuildToolbar). They follow the client twin
    /// PaymentEntryForm's remove, edit and documents handlers; the cases item starts the form's
    /// link-cases state machine.
    /// </summary>
    internal partial class PaymentPostingForm : ScannerForm
    {
        /// <summary>
        /// Remove item: takes the selected invoices out of the grid and releases their locks.
        /// Invoices that already carry a payment or an applied credit go only when the user
        /// confirms; otherwise only the others are removed.
        /// </summary>
        private async void OnPostClickAsync(object sender, ItemClickEventArgs e)
        {
            List<PaymentPatientDTO> listed = patients.GetRows().ToList();
            List<PaymentPatientDTO> withAmounts = listed.Where(p => p.Payment != 0m || p.AppliedCredit != 0m).ToList();
            List<int> ids = withAmounts.Any() &&
                MessageDialogs.ShowMessage(LIS.Properties.Resources.BillingRemovingInvoice, ReviewStage.Rejected, MessageBoxButtons.YesNo, "", this, Array.Empty<object>()) == DialogResult.Yes
                ? listed.Select(p => p.Id).ToList()
                : listed.Except(withAmounts).Select(p => p.Id).ToList();

            FilterByIds(ids);
            await RefreshSelectionAsync(ids);
            patients.RefreshView();
        }

        /// <summary>
        /// Edit item: opens the first selected invoice; with nothing selected nothing opens.
        /// </summary>
        private async void OnAdjustClickAsync(object sender, ItemClickEventArgs e)
        {
            if (!patients.GetRowIds().Any())
            {
                return;
            }

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var invoiceForm = await InvoiceForm2.CreateAsync(patients.GetRowIds().First()))
            {
                SplashHelper.CloseSplash(true);
                WinFormsHelpers.ShowDialogTracked(invoiceForm, this);
            }
        }

        /// <summary>
        /// Cases item: links the selected transactions to cases (NoOpStateMachine's body).
        /// </summary>
        private void OpenPatientDialogAsync(object sender, ItemClickEventArgs e)
        {
            NoOpStateMachine stateMachine = default;
            stateMachine.Builder = AsyncVoidMethodBuilder.Create();
            stateMachine.Owner = this;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
        }

        /// <summary>
        /// Attachment item: opens the documents of the selected transactions.
        /// </summary>
        private async void AttachCommentAsync(object sender, ItemClickEventArgs e)
        {
            List<int> ids = patients.GetRowIds().ToList();
            await ExpressDocumentHelper.SelectTransactionDocuments(this, ids);
        }

        /// <summary>
        /// Releases this form's locks on the given invoices (RefreshSelectionState's body).
        /// </summary>
        private Task RefreshSelectionAsync(IEnumerable<int> selectedIds)
        {
            RefreshSelectionState stateMachine = default;
            stateMachine.Builder = AsyncTaskMethodBuilder.Create();
            stateMachine.Owner = this;
            stateMachine.SelectedIds = selectedIds;
            stateMachine.State = -1;
            stateMachine.Builder.Start(ref stateMachine);
            return stateMachine.Builder.Task;
        }
    }
}
