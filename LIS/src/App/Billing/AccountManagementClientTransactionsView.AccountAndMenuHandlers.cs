/*
 * Drives the account half of the client transactions view. When the account picked in
 * transactionFilter changes, the code either blanks the editors or loads the account from
 * AccountManagementClientService and fills the editors and the transaction grid. Selecting grid
 * rows shows or hides action columns based on how many rows are selected and on their transaction
 * types and statuses. Each handler here that opens a dialog returns early when no account is
 * selected, shows a locking splash while the dialog is built, closes it before showing the dialog,
 * and reloads the account through RefreshAccount when the dialog returns OK.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Threading.Tasks;
    using System.Windows.Forms;
    using MIVITIX.Core.BusinessLogic.Interfaces;
    using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.AccountManagement;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.LIS.Environment;
    using MIVITIX.LIS.ExpressBasicForm;
    using LIS.Express.Core;
    using LIS.Express.Core.ExpressGridEditEntity;
    using LIS.Express.Forms.Billing.Enums;
    using DevExpress.XtraBars;
    using DevExpress.XtraEditors;
    using DevExpress.XtraSplashScreen;
    
    internal partial class AccountManagementClientTransactionsView : ScannerForm
    {
        /// <summary>
        /// Copies the DTO's contact fields and totals into the editors as text, formatting numbers
        /// with ToString. ClearAccountDetails calls it with a new, empty DTO, so the numeric
        /// editors then show that DTO's default values.
        /// </summary>
        void FillAccountFields(AccountManagementClientDTO account)
        {            
            creditValueEditor.Text = account.Code;
            dueValueEditor.Text = account.Phone;
            paidValueEditor.Text = account.Email;
            totalValueEditor.Text = account.Fax;
            closedValueEditor.Text = account.WebSite;
            openedValueEditor.Text = account.FederalId;
            summaryValueEditor.Text = account.StateId;
            notesMemo.Text = account.Address;
            unitPriceValueEditor.Text = account.City;
            descriptionValueEditor.Text = account.State;
            taxValueEditor.Text = account.ZipCode;
            quantityValueEditor.Text = account.Country;
            statusValueEditor.Text = account.TotalInvoices.ToString();
            amountValueEditor.Text = account.TotalPayments.ToString();
            referenceValueEditor.Text = account.TotalAdjustments.ToString();
            typeValueEditor.Text = account.TotalInvoiceVoided.ToString();
            periodValueEditor.Text = account.TotalInvoicesPerDiem.ToString();
            ownerValueEditor.Text = account.TotalPaymentsPerDiem.ToString();
            ownerNameValueEditor.Text = account.TotalAdjustmentsPerDiem.ToString();
            // The balance is not a stored property; CalculateBalance derives it from the open and
            // per-diem totals.
            footerValueEditor.Text = CalculateBalance(account);
            // The combined credit is the sum of both credit kinds, so refundable 20 plus
            // non-refundable 5 shows 25.
            clientValueEditor2.Text = (account.AvailableRefundableCredit + account.AvailableNonRefundableCredit).ToString();
            clientValueEditor.Text = account.AvailableRefundableCredit.ToString();
            accountValueEditor.Text = account.AvailableNonRefundableCredit.ToString();
            balanceValueEditor.Text = account.TotalRefunds.ToString();
            dateValueEditor.Text = account.TotalUsedCredits.ToString();
        }

        /// <summary>
        /// The grid's edit state is cleared before rebinding, and rows are ordered by descending
        /// transaction number so the highest number comes first.
        /// </summary>
        void LoadTransactionGrid(AccountManagementClientDTO account)
        {
            gridEditEntity.Clear();
            transactionsBinding.BindRows(account.Transactions.OrderByDescending(rx => rx.TransactionNumber).ToList());
        }
        
        /// <summary>
        /// Returns open invoices plus per-diem invoices, minus the sum of open payments, per-diem
        /// payments, open adjustments, per-diem adjustments and open used credits. For example,
        /// invoices 100 + 20 minus 50 + 0 + 10 + 0 + 5 gives 55. The result can be negative when
        /// payments and credits exceed invoices.
        /// </summary>
        string CalculateBalance(AccountManagementClientDTO account)
        {
            decimal total = account.TotalOpenPayments + account.TotalPaymentsPerDiem
                + account.TotalOpenAdjusment + account.TotalAdjustmentsPerDiem
                + account.TotalOpenUsedCredits;

            return (account.TotalOpenInvoices + account.TotalInvoicesPerDiem - total).ToString();
        }

        /// <summary>
        /// Only hides a fixed set of action columns. OnTransactionRowSelected shows them again
        /// depending on the rows that are selected.
        /// </summary>
        void ResetValidationErrors()
        {
            transactionsBinding.SetColumnsVisibility(false, new[] { ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(334079), ResourceStrings.GetString2(334108), ResourceStrings.GetString2(334157), ResourceStrings.GetString2(334200), ResourceStrings.GetString2(334249) });
        }

        /// <summary>
        /// Does nothing unless an account is selected. The account is fetched with a synchronous
        /// call while the splash locks the form, and the action columns are hidden again after the
        /// grid is rebound.
        /// </summary>
        void RefreshAccount()
        {
            if (!transactionFilter.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            var account = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<AccountManagementClientService>().GetAccountInfo(transactionFilter.SelectedId.Value);
            FillAccountFields(account);
            LoadTransactionGrid(account);

            cancelButton.Enabled = true;
            saveButton.Enabled = true;
            ResetValidationErrors();

            SplashHelper.CloseSplash(true);
        }

        /// <summary>
        /// Mirrors RefreshAccount without calling the service, and disables save and cancel because
        /// no account is loaded.
        /// </summary>
        void ClearAccountDetails()
        {
            FillAccountFields(new AccountManagementClientDTO());
            gridEditEntity.Clear();
            cancelButton.Enabled = false;
            saveButton.Enabled = false;
            ResetValidationErrors();
        }

        void OnTransactionRowSelected(object sender, RowselectedEventArgs e)
        {
            // If ListDto is not a sequence of transaction DTOs, an empty list is used. Then
            // hasInvoicePrincipal is false and both All checks are true.
            var transactions = (e.ListDto as IEnumerable<AccountManagementClientTransactionsDTO>)?.ToList() ?? Enumerable.Empty<AccountManagementClientTransactionsDTO>().ToList();

            bool hasInvoicePrincipal = transactions.Any(rx => rx.TransactionType == BillingTransactionType.Invoice);
            bool noInvoicePrincipal = transactions.All(rx => rx.TransactionType != BillingTransactionType.Invoice);
            var statuses = new BillingInvoiceStatus?[]
            {
                BillingInvoiceStatus.Open,
                BillingInvoiceStatus.Closed
            };
            // p holds only when no selected row is an invoice and every status is Open or Closed.
            // A null status never matches, because the array holds only those two values.
            bool p = noInvoicePrincipal && transactions.All(rx => statuses.Contains(rx.Status));

            // The first two columns need exactly one selected row, and the first of them also
            // needs that row to be an invoice.
            transactionsBinding.SetColumnsVisibility(e.RowCount == 1 && hasInvoicePrincipal, new[] { ResourceStrings.GetString2(334079) });
            transactionsBinding.SetColumnsVisibility(e.RowCount == 1, new[] { ResourceStrings.GetString2(334157) });
            // Needs p and needs every selected row to be a payment. For example, two Open payments
            // show the 334200 and 334249 columns and hide 334079 and 334157.
            transactionsBinding.SetColumnsVisibility(e.RowCount >= 1 && p && transactions.All(rx => rx.TransactionType == BillingTransactionType.Payment), new[] { ResourceStrings.GetString2(334200) });
            transactionsBinding.SetColumnsVisibility(e.RowCount >= 1 && p, new[] { ResourceStrings.GetString2(334249) });
            transactionsBinding.SetColumnsVisibility(e.RowCount >= 1, new[] { ResourceStrings.GetString2(210336), ResourceStrings.GetString2(210307), ResourceStrings.GetString2(334108), ResourceStrings.GetString2(334288) });
        }

        /// <summary>
        /// The column is shown or hidden before branching, so it follows the selection in both the
        /// clear path and the load path.
        /// </summary>
        void OnAccountChanged(object sender, EventArgs e)
        {
            transactionsBinding.SetColumnsVisibility(transactionFilter.SelectedId.HasValue, new[] { ResourceStrings.GetString2(346908) });

            if (!transactionFilter.SelectedId.HasValue)
            {
                ClearAccountDetails();
                return;
            }

            RefreshAccount();
        }

        void OnPaymentRequested(object sender, EventArgs e)
        {
            ShowPaymentDialog();
        }

        /// <summary>
        /// The splash covers the construction of AddCreditForm and is closed before the modal
        /// dialog opens.
        /// </summary>
        void ShowPaymentDialog()
        {
            if (!transactionFilter.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            using (var form = new AddCreditForm(transactionFilter.SelectedId.Value, Origin.Client))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                    RefreshAccount();
            }
        }

        void OnApplyCreditClicked(object sender, EventArgs e)
        {
            if (!transactionFilter.SelectedId.HasValue)
                return;

            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

            // The refund dialog gets the refundable credit by parsing the text that
            // FillAccountFields wrote into clientValueEditor.
            using (var form = new RefundDialog(transactionFilter.SelectedId.Value, Origin.Client, Decimal.Parse(clientValueEditor.Text)))
            {
                SplashHelper.CloseSplash(true);

                if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
                    RefreshAccount();
            }
        }
        
        async void OnExportItemClickAsync(object sender, ItemClickEventArgs e)
        {
			// The body runs through AsyncHelpers.RunAsync, and the await uses
			// ConfigureAwait(false).
			await AsyncHelpers.RunAsync(async () =>
			{
				if (!transactionFilter.SelectedId.HasValue)
					return;

				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

				var clientId = transactionFilter.SelectedId.Value;
				// The selected id is copied into a local first, so the predicate compares against
				// the account that was selected when the item was clicked.
				using (var form = new ClientEditForm(client => client.Id == clientId))
				{
					SplashHelper.CloseSplash(true);

					if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
						RefreshAccount();
				}
			}).ConfigureAwait(false);
        }
        
        async void OnPrintItemClickAsync(object sender, ItemClickEventArgs e)
        {
            PrintItemClick();
        }
        
        async void OnEmailItemClickAsync(object sender, ItemClickEventArgs e)
        {
			await AsyncHelpers.RunAsync(async () =>
			{
				if (!transactionFilter.SelectedId.HasValue)
					return;

				// The selected grid rows are read before the splash appears, and their transaction
				// numbers are passed to the email form as nullable integers.
				var transactions = gridEditEntity.GetSelectedRows<AccountManagementClientTransactionsDTO>().ToList();

				SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);

				using (var form = new EmailTransactionsForm(transactionFilter.SelectedId.Value, transactions.Select(rx => (Int32?)rx.TransactionNumber).ToList(), false))
				{
					SplashHelper.CloseSplash(true);

					if (WinFormsHelpers.ShowDialogTracked(form, this) == DialogResult.OK)
						RefreshAccount();
				}
			}).ConfigureAwait(false);
        }
        
        /// <summary>
        /// Forwards straight to SelectTransactionDocuments, with no account check at this level.
        /// </summary>
        async void OnRefundItemClickAsync(object sender, ItemClickEventArgs e)
        {
            SelectTransactionDocuments();
        }
        
        async void OnVoidItemClickAsync(object sender, ItemClickEventArgs e)
        {
            ExecuteVoidInvoiceOrPayment();
        }

        async void OnAdjustItemClickAsync(object sender, ItemClickEventArgs e)
        {
            AdjustItemClick();
        }

        async void OnPaymentItemClickAsync(object sender, ItemClickEventArgs e)
        {
            PaymentItemClick();
        }

        async void OnCreditItemClickAsync(object sender, ItemClickEventArgs e)
        {
            CreditItemClick();
        }

        /// <summary>
        /// When disposing is true, it disposes the components container if one exists, then always
        /// calls the base implementation.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing) 
            {
                if (components != null)
                    components.Dispose();
            }

            base.Dispose(disposing);
        }
    }
}
