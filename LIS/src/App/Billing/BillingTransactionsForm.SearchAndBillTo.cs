/*
 * Routes clicks on billing-transaction grid cells to the matching action and opens the account
 * view for a transaction's bill-to party. A click on a payment-method cell runs
 * SearchTransactionsAsync, which picks an action by transaction type. A click on a patient-name or
 * order cell that shows placeholder text creates an invoice or sends a receipt.
 * OpenBillToAccountAsync shows a locking splash, chooses the patient or client view from the
 * bill-to type, and closes the splash before showing a dialog or leaving without one.
 */
using System;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System.Threading.Tasks;

namespace App.Billing {
    partial class BillingTransactionsForm : GridForm {
        /// <summary>
        /// A null transaction returns at once, so ResetSettings does not run.
        /// </summary>
        private async Task SearchTransactionsAsync(TransactionSearchDTO transaction, bool refresh) {
            if (transaction == null)
                return;
            // Each transaction type maps to exactly one action; any type not listed here throws
            // ArgumentOutOfRangeException.
            switch (transaction.Type) {
                case BillingTransactionType.Adjustment:
                    await ApplyDiscountAsync(transaction);
                    break;
                case BillingTransactionType.Receipt:
                    await SaveTransactionAsync(transaction);
                    break;
                case BillingTransactionType.Invoice:
                    await ValidateTransactionAsync(transaction);
                    break;
                case BillingTransactionType.RevenuePayment:
                    await ProcessTransactionAsync(transaction);
                    break;
                case BillingTransactionType.Alicout:
                    await PostTransactionAsync(transaction);
                    break;
                case BillingTransactionType.InvoicePayment:
                    await SendReceiptAsync(transaction, refresh);
                    break;
                case BillingTransactionType.Draft:
                    // Draft returns straight away, so it is the only listed type that skips
                    // ResetSettings.
                    CreateInvoice(transaction);
                    return;
                case BillingTransactionType.Void:
                    // Void has no action of its own and only reaches ResetSettings.
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }

            // Runs after each awaited action and after Void.
            ResetSettings();
        }

        /// <summary>
        /// The handler is async void because the grid's event signature requires it.
        /// </summary>
        private async void GridView_RowCellClick(object sender, RowCellClickEventArgs e) {
            // Columns are matched by the property path taken from a lambda, so the check follows
            // the DTO property. A null PaymentMethod fails the type test, so empty cells do
            // nothing.
            if (e.Column.FieldName == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, PaymentMethod?>(x => x.PaymentMethod) && e.CellValue is PaymentMethod) {
                // Rows come wrapped in a thread-safe proxy. OriginalRow unwraps the proxy, and the
                // as cast gives null for other row types, which SearchTransactionsAsync then
                // ignores.
                var transaction = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)reportGrid.MainGridView.GetRow(e.RowHandle)).OriginalRow as TransactionSearchDTO;
                await SearchTransactionsAsync(transaction, true);
            } else if (e.Column.FieldName == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(x => x.PatientFirstName) || e.Column.FieldName == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(x => x.PatientLastName) || e.Column.FieldName == ExpressionHelper.GetExpressionPath<TransactionSearchDTO, string>(x => x.Order)) {
                // Only non-empty text cells count. Each one is compared exactly with the two
                // placeholder resource strings, and any other text does nothing.
                if (!string.IsNullOrEmpty(e.CellValue as string)) {
                    var transaction = ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)reportGrid.MainGridView.GetRow(e.RowHandle)).OriginalRow as TransactionSearchDTO;
                    // The invoice placeholder leads to CreateInvoice, and the payment placeholder
                    // sends a receipt without a refresh.
                    if(((string) e.CellValue).Equals(Resources.EmptyInvoiceFieldText))
                        CreateInvoice(transaction);
                    else if (((string)e.CellValue).Equals(Resources.EmptyPaymentFieldText))
                        await SendReceiptAsync(transaction, false);
                }
            }
        }

        private async Task OpenBillToAccountAsync(TransactionSearchDTO transaction) {
            SplashHelper.ShowSplashForm(this, true, true, LIS.Properties.Resources.SplashLoadingTransactions, LIS.Properties.Resources.SplashLoadingTransactions, false, false, ParentFormState.Locked);
            switch (transaction.BillTo) {
                case BillingType.Insurance:
                    {
                        // Both services are created for this call only and disposed when the block
                        // ends.
                        using (var transactionService = providerService.Create<TransactionService>())
                        using (var orderService = providerService.Create<OrderService>())
                        {
                            // Task.Run keeps the service lookup off the UI thread while the splash
                            // is showing.
                            var orderId = await Task.Run(() => transactionService.GetRelatedOrderByTransactionId(transaction.Id));
                            // With no related order, the splash is closed and no dialog opens.
                            if (!orderId.HasValue) {
                                SplashHelper.CloseSplash(true);
                                return;
                            }
                            // The patient id is looked up from the order, and the form is disposed
                            // once its modal dialog closes.
                            using (var patientForm = new AccountManagementPatientForm(await Task.Run(() => orderService.GetPatientId(orderId.Value))))
                            {
                                SplashHelper.CloseSplash(true);
                                WinFormsHelpers.ShowDialogTracked(patientForm, this);
                            }
                        }

                        break;
                    }
                // If ClientId is null, the guard fails and control falls to default, which only
                // closes the splash.
                case BillingType.Lab when transaction.ClientId != null:
                    {
                        using (var clientView = new AccountManagementClientTransactionsView(transaction.ClientId.Value))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(clientView, this);
                        }

                        break;
                    }
                // The same applies to a Patient transaction with no PatientId.
                case BillingType.Patient when transaction.PatientId != null:
                    {
                        using (var patientForm = new AccountManagementPatientForm(transaction.PatientId.Value))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(patientForm, this);
                        }

                        break;
                    }
                default:
                    SplashHelper.CloseSplash(true);
                    break;
            }
        }
    }
}
