/*
 * Handles three billing commands on the first selected transaction: opening its order for editing,
 * running a type-specific action and then reloading that transaction, and an unblock check, with
 * ResetValidation called afterwards. Nested holder classes pair a service with the data a
 * background call needs, so the call can run through Task.Run as a parameterless method while the
 * UI thread awaits it. Each command fills its holder's fields before the method runs. A using
 * block disposes the service only after the awaited work finishes.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Forms.Orders.Enums;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing
{
    internal partial class BillingController : ScannerForm
    {
        private sealed partial class EdiValidationContext
        {
            /// <summary>
            /// Passes the owner's current transaction list to InsuranceService and returns the EDI
            /// export information it reports as missing. Owner and InsuranceService must be set
            /// before the call.
            /// </summary>
            internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.RequiredResultDTO> GetMissingEdiInfo()
            {
                return InsuranceService.CheckEdiExportMissingInfo(Owner.GetTransactions());
            }
        }
        private sealed class EdiStatusContext
        {
            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoiceInsuranceService insuranceService;

            public System.Collections.Generic.List<int> invoiceIds;

            public EdiStatusContext()
            {
            }

            /// <summary>
            /// Marks the same invoice id list as sent in two separate service calls, EDI status
            /// first and sending status second. Both fields must be assigned before this runs.
            /// </summary>
            internal void ApplyEdiStatus()
            {
                insuranceService.SetInvoiceEDIStatus(invoiceIds, MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceEDIStatus.Sent);
                insuranceService.UpdateSendingStatus(invoiceIds, MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus.Sent);
            }
        }
        private sealed class OrderLookupContext
        {
            public MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction;

            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService;

            public OrderLookupContext()
            {
            }

            /// <summary>
            /// Looks up the order by the transaction's Order code. OnRefresh treats a result of 0
            /// as no order found and stops.
            /// </summary>
            internal int ResolveOrderId()
            {
                return orderService.GetByCode(transaction.Order);
            }
        }
        private sealed class TransactionLoadContext
        {
            public System.Collections.Generic.List<int> transactionIds;

            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService transactionService;

            public TransactionLoadContext()
            {
            }

            /// <summary>
            /// Fetches the search rows for all ids in transactionIds in a single service call.
            /// </summary>
            internal System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> LoadTransactions()
            {
                return transactionService.GetTransactionById(transactionIds);
            }
        }
        private sealed class BillingScope
        {
            public MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction;

            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService transactionService;

            public BillingScope()
            {
            }

            /// <summary>
            /// Asks the transaction service for the order tied to this transaction's Id. The result
            /// is nullable, so it may have no value.
            /// </summary>
            internal System.Nullable<int> FindRelatedOrderId()
            {
                return transactionService.GetRelatedOrderByTransactionId(transaction.Id);
            }
        }
        private sealed class OrderServiceScope
        {
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService orderService;

            public System.Nullable<int> relatedOrderId;

            public OrderServiceScope()
            {
            }

            /// <summary>
            /// relatedOrderId must hold a value, because .Value throws InvalidOperationException on
            /// null. A null result from FindRelatedOrderId therefore has to be checked before this
            /// runs.
            /// </summary>
            internal int GetPatientId()
            {
                return orderService.GetById(relatedOrderId.Value).PatientId;
            }
        }
        private sealed class BillToMatcher
        {
            public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO> transactions;

            public BillToMatcher()
            {
            }

            /// <summary>
            /// Returns true when the candidate has the same BillTo as the first entry of
            /// transactions. First throws on an empty list, so that list needs at least one item.
            /// For example, with transactions [A(BillTo 5), B(BillTo 7)], a candidate with BillTo 5
            /// matches and one with BillTo 7 does not.
            /// </summary>
            internal bool MatchesBillTo(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO transaction)
            {
                return transaction.BillTo == System.Linq.Enumerable.First<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>(transactions).BillTo;
            }
        }

        /// <summary>
        /// Opens the order behind the first selected transaction in the requisition editor, and
        /// resets validation only if the editor reports that it updated something.
        /// </summary>
        private async void OnRefresh()
        {
            OrderLookupContext context = new OrderLookupContext();
            context.transaction = GetTransactions().FirstOrDefault();
            // Stops without a message when nothing is selected, or when the Order field is empty
            // or shows one of the placeholder texts used for invoice or payment rows, since none
            // of these names an order to look up.
            if (context.transaction == null
                || string.IsNullOrEmpty(context.transaction.Order)
                || context.transaction.Order.Equals(LIS.Properties.Resources.EmptyInvoiceFieldText)
                || context.transaction.Order.Equals(LIS.Properties.Resources.EmptyPaymentFieldText))
            {
                return;
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(110211), false, false, ParentFormState.Locked);
            context.orderService = providerService.Create<OrderService>();
            // The using block keeps the service open across the awaited lookup on the worker
            // thread and disposes it once the editor has closed.
            using (context.orderService)
            {
                using (OrderRequisitionForm2 editor = new OrderRequisitionForm2())
                {
                    int orderId = await Task.Run(new Func<int>(context.ResolveOrderId));
                    // The splash is closed right after the lookup, so it is already gone before
                    // either the early return or the modal editor.
                    SplashHelper.CloseSplash(true);
                    if (orderId == 0)
                    {
                        return;
                    }
                    await editor.ShowOrder(this, OrderEditSource.Default, orderId, true);
                    if (editor.Updated)
                    {
                        ResetValidation();
                    }
                }
            }
        }

        /// <summary>
        /// Runs the action chosen by the transaction's type, then reloads the transaction in the
        /// background and puts the fresh copy into selectedTransactions.
        /// </summary>
        private async void Charge()
        {
            TransactionContext context = new TransactionContext();
            context.Transaction = GetTransactions().FirstOrDefault();
            if (context.Transaction == null)
            {
                return;
            }
            // Denial and COB share one handler, and Invoice and ChargeInvoice share another.
            // Transfer calls no handler but still goes on to the reload below. Any other type
            // throws ArgumentOutOfRangeException before the splash appears.
            switch (context.Transaction.Type)
            {
                case BillingTransactionType.Denial:
                    ExcludeAndRefresh(context.Transaction);
                    break;
                case BillingTransactionType.COB:
                    ExcludeAndRefresh(context.Transaction);
                    break;
                case BillingTransactionType.Invoice:
                    RemoveAndRefresh(context.Transaction);
                    break;
                case BillingTransactionType.Transfer:
                    break;
                case BillingTransactionType.Payment:
                    ApplyRemoval(context.Transaction);
                    break;
                case BillingTransactionType.Deposit:
                    SkipAndRefresh(context.Transaction);
                    break;
                case BillingTransactionType.AgingWriteOff:
                    DismissAndRefresh(context.Transaction);
                    break;
                case BillingTransactionType.ChargeInvoice:
                    RemoveAndRefresh(context.Transaction);
                    break;
                default:
                    throw new ArgumentOutOfRangeException();
            }
            SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(159683), false, false, ParentFormState.Locked);
            FirstTransactionFinder finder = new FirstTransactionFinder();
            finder.Matcher = context;
            finder.TransactionService = providerService.Create<TransactionService>();
            using (finder.TransactionService)
            {
                // The lookup runs off the UI thread. A null result leaves selectedTransactions
                // untouched.
                TransactionSearchDTO result = await Task.Run(new Func<TransactionSearchDTO>(finder.FindFirstMatchingTransaction));
                if (result != null)
                {
                    // Entries that the context's MatchesTransactionId predicate accepts are
                    // removed before the result is added, so the reloaded copy takes their place
                    // instead of sitting beside them.
                    selectedTransactions.RemoveAll(new Predicate<TransactionSearchDTO>(finder.Matcher.MatchesTransactionId));
                    selectedTransactions.Add(result);
                }
            }
            // Runs after the using block, so the service is already disposed when the splash
            // closes and validation is reset.
            SplashHelper.CloseSplash(true);
            ResetValidation();
        }

        /// <summary>
        /// Awaits the check on the first selected transaction and then resets validation. Does
        /// nothing when the selection is empty.
        /// </summary>
        private async void OnUnblock()
        {
            TransactionSearchDTO transactionSearchDTO = GetTransactions().FirstOrDefault();
            if (transactionSearchDTO == null)
            {
                return;
            }
            await CheckTransactionAsync(transactionSearchDTO);
            ResetValidation();
        }
    }
}
