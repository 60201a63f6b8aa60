/*
 * Opens per-diem transaction detail dialogs from the grid and refreshes the list. Each handler
 * shows a busy indicator and reads a row from gridBinding. It then prepares the target form and
 * closes the indicator just before showing that form as a tracked modal dialog. The refresh after
 * a payment edit, the refresh after opening a selected transaction, and RefreshList all use the
 * same order: LoadSearchResultsAsync, then BuildFilters, then ApplyFilter. This way the filters
 * are rebuilt from the fresh data before they are applied.
 */
namespace App.Billing
{
    using DevExpress.XtraSplashScreen;
    using MIVITIX.Core.BusinessLogic.Utils;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions;
    using MIVITIX.Core.Shared.Enums.Transactions.Payments;
    using System;
    using System.Linq;

    internal partial class PerDiemTransactionsForm
    {        
        #region Events

        private async void view_RowCellClick(object sender, DevExpress.XtraGrid.Views.Grid.RowCellClickEventArgs e)
        {
            // The field name comes from a property expression, so the match follows the
            // PaymentMethod property rather than a literal string, and clicks on any other cell do
            // nothing.
            if (e.Column.FieldName == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, PaymentMethod?>(_ => _.PaymentMethod) && e.CellValue is PaymentMethod)
            {
                SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);

                // Get the selecte transaction
                var transaction = this.gridBinding.GetGridView().GetRow(e.RowHandle) as TransactionSearchPerDiemDTO;

                // A row that is missing or is not a TransactionSearchPerDiemDTO gives null, and
                // the handler returns without opening a form.
                if (transaction == null)
                {
                    return;
                }

                using (var form = new PerDiemPaymentForm())
                {
                    // The payment is loaded into the form before the dialog opens. The busy indicator
                    // stays up during the load and closes just before the dialog is shown.
                    await form.EditTransactionAsync(transaction.Id, true, BillingTransactionTypePerDiem.TR);
                    SplashHelper.CloseSplash(true);
                    WinFormsHelpers.ShowDialogTracked(form, this);
                }

                // The dialog has closed by here, and the indicator is shown again while the grid
                // reloads so the list reflects what was done in the dialog.
                SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
                await this.LoadSearchResultsAsync();
                this.BuildFilters();
                this.ApplyFilter();
                SplashHelper.CloseSplash(true);
            }
        }

        #endregion

        #region Methods

        private async void RefreshList()
        {
            // The indicator is attached to this form itself, not to ParentForm as in the other
            // handlers.
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(407426), false, false, ParentFormState.Unlocked);
            await this.LoadSearchResultsAsync();
            this.BuildFilters();
            this.ApplyFilter();
            SplashHelper.CloseSplash(true);
        }

        private async void OpenRelatedTransactions()
        {
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
            // Single throws unless the grid holds exactly one row, so this works only when the
            // list has narrowed to one transaction.
            var transaction = this.gridBinding.GetRows().Single();

            // A new instance of this same form is created for the row's Id and its parsed Type,
            // and its filter is reset before it is shown; this list is not reloaded afterwards.
            using (var form = await PerDiemTransactionsForm.CreateAsync(transaction.Id, EnumHelper.StringToValue<BillingTransactionTypePerDiem>(transaction.Type)))
            {
                form.ResetFilter();
                SplashHelper.CloseSplash(true);
                var form2 = WinFormsHelpers.ShowDialogTracked(form, this);
            }
        }

        private async void OpenSelectedTransaction()
        {
            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
            // First throws on an empty grid, and when several rows are present only the first one
            // is opened.
            var transaction = this.gridBinding.GetRows().First();
            var transactionType = EnumHelper.StringToValue<BillingTransactionTypePerDiem>(transaction.Type);

            // Patient rows open the invoice form straight from the Id, while TR and SO rows load
            // the payment form with the second argument false and their own type; any other type
            // opens nothing, but the list is still reloaded below.
            switch (transactionType)
            {
                case BillingTransactionTypePerDiem.Patient:
                    using (var form = new PerDiemInvoiceForm(transaction.Id))
                    {
                        SplashHelper.CloseSplash(true);
                        var form2 = WinFormsHelpers.ShowDialogTracked(form, this);
                    };
                    break;
                case BillingTransactionTypePerDiem.TR:
                    using (var form = new PerDiemPaymentForm())
                    {
                        await form.EditTransactionAsync(transaction.Id, false, BillingTransactionTypePerDiem.TR);
                        SplashHelper.CloseSplash(true);
                        var form2 = WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
                case BillingTransactionTypePerDiem.SO:
                    using (var form = new PerDiemPaymentForm())
                    {
                        await form.EditTransactionAsync(transaction.Id, false, BillingTransactionTypePerDiem.SO);
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, this);
                    }
                    break;
                default:
                    break;
            }

            SplashHelper.ShowSplashForm(this.ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(163791), false, false, ParentFormState.Unlocked);
            await this.LoadSearchResultsAsync();
            this.BuildFilters();
            this.ApplyFilter();
            SplashHelper.CloseSplash(true);
        }

        #endregion
    }
}
