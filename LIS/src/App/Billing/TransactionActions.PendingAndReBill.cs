/*
 * Runs two actions on the grid's selected transactions: setting their invoices' sending status to
 * Pending, and re-billing them. Each action fills a small helper object with the selection, checks
 * it and returns silently if it fails. It then shows a splash and runs the service call on a
 * worker thread through Task.Run. The helper's fields must all be set before its method is handed
 * to Task.Run, because that method reads them on the worker thread. Re-billed order ids open in
 * BillingOrdersForm, while a client bill-to goes to BillTransaction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Timers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraLayout;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        private async void MarkSelectedAsPending()
        {
            PendingStatusUpdater updater = new PendingStatusUpdater();
            updater.SearchResults = GetSelectedTransactions().ToList();
            // An empty selection, or any item matching either DelegateCache predicate, ends the
            // action before the splash appears, with no message.
            if (!updater.SearchResults.Any() || updater.SearchResults.Any(new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.HasTransactionTypeForSum)) || updater.SearchResults.Any(new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsSendingStatusEmpty)))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(166764), false, false, ParentFormState.Unlocked);
            // The service is stored on the updater before Task.Run so MarkPending can reach it,
            // and the using block disposes it only after the awaited call finishes.
            using (updater.InvoiceService = providerService.Create<InvoiceService>())
            {
                await Task.Run(new Action(updater.MarkPending));
            }
            SplashHelper.CloseSplash(true);
            ResetSession();
        }

        private async void ReBillSelected()
        {
            ReBillContext context = new ReBillContext();
            context.BillingActions = this;
            context.SearchResults = GetSelectedTransactions().ToList();
            if (!context.SearchResults.Any())
            {
                return;
            }
            // All items must share the first item's BillTo, none may match IsActiveInvoice, and
            // Client is allowed only for a single item. For example, two Client items return here,
            // while one Client item goes on to BillTransaction.
            if (context.SearchResults.Any(new Func<TransactionSearchDTO, bool>(DelegateCache.Instance.IsActiveInvoice)) || context.SearchResults.Any(new Func<TransactionSearchDTO, bool>(context.DiffersFromFirstBillTo)) || (context.SearchResults.Count > 1 && context.SearchResults.First().BillTo == BillingType.Client))
            {
                return;
            }
            // InvoiceIds is filled here, on the UI thread, because the ReBill methods read it from
            // the worker thread.
            context.InvoiceIds = context.SearchResults.Select(new Func<TransactionSearchDTO, int>(DelegateCache.Instance.GetInvoiceTransactionId)).ToList();
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(401268), false, false, ParentFormState.Unlocked);
            // The first item's BillTo stands for the whole list, since the check above rejects
            // mixed values. A value with no case here does nothing further.
            switch (context.SearchResults.First().BillTo)
            {
                case BillingType.Insurance:
                    {
                        // Re-billing runs off the UI thread and returns order ids. The splash
                        // closes before the modal orders dialog opens, and the form is disposed
                        // once the dialog closes.
                        List<int> orderIds = await Task.Run(new Func<List<int>>(context.ReBillInsurance));
                        using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.All, true))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                        }
                        break;
                    }
                case BillingType.Patient:
                    {
                        List<int> orderIds = await Task.Run(new Func<List<int>>(context.ReBillPatient));
                        using (BillingOrdersForm ordersForm = await BillingOrdersForm.ProcessOrdersAsync(orderIds, BillingStatus.All, true))
                        {
                            SplashHelper.CloseSplash(true);
                            WinFormsHelpers.ShowDialogTracked(ordersForm, this);
                        }
                        break;
                    }
                case BillingType.Client:
                    // The earlier check guarantees a single item here, and it is billed directly
                    // on the UI thread.
                    BillTransaction(context.SearchResults.First());
                    break;
            }
        }

        /// <summary>
        /// Sets the sending status of the selected transactions' invoices to Pending.
        /// </summary>
        private sealed class PendingStatusUpdater
        {
            public List<TransactionSearchDTO> SearchResults;
            public InvoiceService InvoiceService;

            internal void MarkPending()
            {
                // Select is lazy, so GetTransactionId runs for each item when the service
                // enumerates the sequence on the worker thread.
                InvoiceService.UpdateSendingStatus(SearchResults.Select(DelegateCache.Instance.GetTransactionId), MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus.Pending);
            }
        }

        /// <summary>
        /// Re-bills the selected invoices through the service of their bill-to type, as
        /// TransactionFilters' InvoiceRebiller does.
        /// </summary>
        private sealed class ReBillContext
        {
            /// <summary>
            /// Gives the worker-thread methods access to the form's providerService.
            /// </summary>
            public TransactionActions BillingActions;
            public List<TransactionSearchDTO> SearchResults;
            public List<int> InvoiceIds;

            /// <summary>
            /// Compares each item against the first item, so it relies on the caller having already
            /// rejected an empty list.
            /// </summary>
            internal bool DiffersFromFirstBillTo(TransactionSearchDTO transaction)
            {
                return transaction.BillTo != SearchResults.First().BillTo;
            }

            /// <summary>
            /// Creates the service through the form's providerService and disposes it as soon as
            /// ReBillInvoices returns its order ids.
            /// </summary>
            internal List<int> ReBillPatient()
            {
                using (var service = BillingActions.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePatientServices>())
                {
                    return service.ReBillInvoices(InvoiceIds);
                }
            }

            /// <summary>
            /// This is the insurance counterpart of ReBillPatient, with the same service lifetime
            /// and the same reliance on InvoiceIds being set first.
            /// </summary>
            internal List<int> ReBillInsurance()
            {
                using (var service = BillingActions.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceServices>())
                {
                    return service.ReBillInvoices(InvoiceIds);
                }
            }
        }
    }
}
