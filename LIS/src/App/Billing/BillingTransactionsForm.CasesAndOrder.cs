/*
 * Handles two actions on the selected billing transactions: linking cases to them through a case
 * picker dialog, and opening the charge order behind one transaction. Each action creates a
 * service from providerService and runs its lookup on a worker thread while a locked splash screen
 * is shown. It then shows a modal dialog and disposes the service in a finally block. Case linking
 * calls an update for a single transaction and an add for several.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using LIS.Properties;

namespace App.Billing {
    internal partial class BillingTransactionsForm : GridForm {
        async void LinkCasesToTransactions() {
            IList<TransactionSearchDTO> transactions = GetSelectedTransactions().ToList();
            if(transactions.Any()) {
                int count = transactions.Count();
                bool isSingle = count == 1;
                TransactionService service = providerService.Create<TransactionService>();
                try  {
                    IEnumerable<int> caseIds;
                    // With exactly one transaction selected, its current case ids are loaded so
                    // the picker opens with them; with several, the picker starts empty.
                    if(isSingle) {
                        caseIds = await Task.Run(() => service.GetTransactionCases(transactions.First().Id).Select(c => c.Id));
                    } else
                        caseIds = Enumerable.Empty<int>();
                    SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(209842), false, false, ParentFormState.Locked);
                    using(CaseGridForm form = await CaseGridForm.CreateAsync(caseIds)) {
                        SplashHelper.CloseSplash(true);
                        WinFormsHelpers.ShowDialogTracked(form, ParentForm);
                        // If the dialog is not confirmed, no links change; the early return still
                        // disposes the service through the finally block.
                        if(form.DialogResult != DialogResult.OK)
                            return;
                        // ToList copies the chosen ids before the using block disposes the form.
                        caseIds = form.GetCaseIds().ToList();
                    }
                    if(isSingle)
                        service.UpdateCasesFromTransaction(caseIds.ToList(), transactions.First().Id);
                    else
                        service.AddCasesToTransaction(caseIds.ToList(), transactions.Select(transaction => transaction.Id).ToList());
                }
                finally {
                    service?.Dispose();
                }
            }
        }
        async void OpenOrder() {
            TransactionSearchDTO transaction = GetSelectedTransactions().FirstOrDefault();
            // Only the first selected row is used, and an Order value equal to either empty-field
            // placeholder resource is not looked up as a code.
            if(transaction != null && !string.IsNullOrEmpty(transaction.Order) && !transaction.Order.Equals(Resources.EmptyInvoiceFieldText) && !transaction.Order.Equals(Resources.EmptyPaymentFieldText)) {
                SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);
                OrderService service = providerService.Create<OrderService>();
                try {
                    int orderId = await Task.Run(() => service.GetByCode(transaction.Order));
                    SplashHelper.CloseSplash(true);
                    // An order id of zero means no order was found for the code, so no form opens.
                    if(orderId != 0) {
                        SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
                        ChargeOrderForm form = await ChargeOrderForm.CreateAsync(orderId, true);
                        try {
                            WinFormsHelpers.ShowDialogTracked(form, this);
                            // The splash shown before the form is created closes only after the
                            // modal dialog returns.
                            SplashHelper.CloseSplash(true);
                            if(form.HasUnsavedChanges) {
                                ResetSettings();
                            }
                        }
                        finally {
                            (form as IDisposable)?.Dispose();
                        }
                    }
                }
                finally {
                    service?.Dispose();
                }
            }
        }
    }
}
