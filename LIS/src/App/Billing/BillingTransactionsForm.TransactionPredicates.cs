/*
 * Predicates and small helpers that filter and classify billing transaction rows for a grid form,
 * along with holder classes that carry captured values into them. The DelegateCache methods each
 * take a TransactionSearchDTO and either test its Type, BillTo, InvoiceStatus or
 * InvoiceSendingStatus, or return its Id, so they can serve as lambda bodies in LINQ queries over
 * transaction lists. IsLoaded and UnwrapTransaction handle DevExpress async grid rows: a row that
 * is not yet fetched is a NotLoadedObject, and a fetched row is a thread-safe proxy whose
 * OriginalRow holds the DTO. The other classes expose public fields that must be assigned before
 * their methods run, such as a service, a transaction, an order id or a grid view.
 */
namespace App.Billing
{
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
    using System;
    using System.Collections.Generic;
    using System.Linq;

    internal partial class BillingTransactionsForm : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Returns true for five types: InsuranceCharge, InsurancePayment,
            /// PatientBalanceAdjustment and PatientPayment skip the if, and PatientCharge is the
            /// only one accepted inside it.
            /// </summary>
            internal bool MatchesTransactionType(TransactionSearchDTO transaction)
            {
                if (transaction.Type != MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsuranceCharge && transaction.Type != MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsurancePayment && transaction.Type != MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.PatientBalanceAdjustment && transaction.Type != MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.PatientPayment)
                {
                    return transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.PatientCharge;
                }

                return true;
            }

            internal bool HasInvoiceSent(TransactionSearchDTO transaction)
            {
                // A null sending status is compared as the enum's default value, because there is
                // no HasValue check here.
                return transaction.InvoiceSendingStatus.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus.Sent;
            }

            internal bool HasNoSendingStatus(TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus> b = transaction.InvoiceSendingStatus;
                // The HasValue term makes a null status return false even if NotSent is the enum's
                // default value; the non-short-circuit & evaluates both sides.
                return b.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingSendingStatus.NotSent & b.HasValue;
            }

            internal bool IsNotPayment(TransactionSearchDTO transaction)
            {
                // Returns false only for PatientBalanceAdjustment, so every other type, including
                // the payment types, returns true.
                return !(transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.PatientBalanceAdjustment);
            }

            internal bool IsPaidInvoiceCharge(TransactionSearchDTO transaction)
            {
                // Returns true only for InsuranceCharge rows whose invoice status is Partial; any
                // other type returns false without reading the status.
                if (transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsuranceCharge)
                {
                    return transaction.InvoiceStatus.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Partial;
                }

                return false;
            }

            internal bool MatchesBillTo(TransactionSearchDTO transaction)
            {
                // Client and Insurance pass; Patient or any other BillTo value fails.
                if (transaction.BillTo != MIVITIX.Core.Shared.Enums.BillingType.Client)
                {
                    return transaction.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Insurance;
                }

                return true;
            }

            internal bool MatchesOpenInvoice(TransactionSearchDTO transaction)
            {
                // Accepts an Unbilled status, checked with HasValue, or WithBalance, checked
                // through GetValueOrDefault, and then excludes rows flagged PatientResponsability.
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> b = transaction.InvoiceStatus;
                if (!(b.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Unbilled & b.HasValue))
                {
                    if (transaction.InvoiceStatus.GetValueOrDefault() != MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.WithBalance)
                    {
                        return false;
                    }
                }

                return !transaction.PatientResponsability;
            }

            internal bool HasBalanceEqualToAmount(TransactionSearchDTO transaction)
            {
                // Uses the same Unbilled-or-WithBalance gate as MatchesOpenInvoice, then requires
                // the balance to equal the full amount: Amount 100 and Balance 100 pass, while
                // Balance 60 fails.
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> b = transaction.InvoiceStatus;
                if (!(b.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Unbilled & b.HasValue))
                {
                    if (transaction.InvoiceStatus.GetValueOrDefault() != MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.WithBalance)
                    {
                        return false;
                    }
                }

                return transaction.Amount == transaction.Balance;
            }

            internal bool MatchesInvoiceStatus(TransactionSearchDTO transaction)
            {
                // Only the status gate applies, so Unbilled or WithBalance pass and every other
                // status fails.
                if (!(transaction.InvoiceStatus.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Unbilled & transaction.InvoiceStatus.HasValue))
                {
                    return transaction.InvoiceStatus.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.WithBalance;
                }

                return true;
            }

            internal bool MatchesInvoiceStatusOrUnpaid(TransactionSearchDTO transaction)
            {
                System.Nullable<MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus> b2 = transaction.InvoiceStatus;
                // Widens the gate by adding Paid, so Unbilled, WithBalance or Paid pass; for
                // example, Partial fails.
                if (!(b2.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Unbilled & b2.HasValue) && transaction.InvoiceStatus.GetValueOrDefault() != MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.WithBalance)
                {
                    return transaction.InvoiceStatus.GetValueOrDefault() == MIVITIX.Core.Shared.Enums.Transactions.BillingInvoiceStatus.Paid;
                }

                return true;
            }

            internal bool IsSelfPayCharge(TransactionSearchDTO transaction)
            {
                // Client-billed rows of type InsuranceCharge; IsSelfPayChargeRow below runs the
                // identical test.
                if (transaction.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Client)
                {
                    return transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsuranceCharge;
                }

                return false;
            }

            internal bool IsLoaded(object row)
            {
                // In async server mode, rows that are not yet fetched are NotLoadedObject
                // placeholders, and these must be filtered out before UnwrapTransaction casts the
                // row.
                return !(row is DevExpress.Data.NotLoadedObject);
            }

            internal TransactionSearchDTO UnwrapTransaction(object row)
            {
                // A direct cast throws InvalidCastException for any non-null row of another type,
                // such as a NotLoadedObject; a null row gives a null proxy and a null result.
                var b = (DevExpress.Data.Async.Helpers.ReadonlyThreadSafeProxyForObjectFromAnotherThread)row;
                object c;
                if (b != null)
                {
                    c = b.OriginalRow;
                }
                else
                {
                    c = null;
                }

                // The as operator yields null when OriginalRow is not a TransactionSearchDTO.
                return (c as TransactionSearchDTO);
            }

            internal bool IsSelfPayAdjustment(TransactionSearchDTO transaction)
            {
                if (transaction.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Client)
                {
                    // Client-billed rows of type InsurancePayment.
                    return transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsurancePayment;
                }

                return false;
            }

            internal int GetIdOfSelfPayAdjustment(TransactionSearchDTO transaction)
            {
                // Returns the Id unchanged; GetIdOfInsuranceCharge, GetIdOfPatientCharge and
                // GetIdOfSelfPayCharge do the same, so any of them can serve as a LINQ Select
                // projection.
                return transaction.Id;
            }

            internal bool IsInsuranceCharge(TransactionSearchDTO transaction)
            {
                // Insurance-billed rows of type InsuranceCharge.
                if (transaction.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Insurance)
                {
                    return transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsuranceCharge;
                }

                return false;
            }

            internal int GetIdOfInsuranceCharge(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal bool IsPatientCharge(TransactionSearchDTO transaction)
            {
                // Patient-billed rows of type InsuranceCharge, not of type PatientCharge.
                if (transaction.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Patient)
                {
                    return transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsuranceCharge;
                }

                return false;
            }

            internal int GetIdOfPatientCharge(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal bool IsSelfPayChargeRow(TransactionSearchDTO transaction)
            {
                if (transaction.BillTo == MIVITIX.Core.Shared.Enums.BillingType.Client)
                {
                    return transaction.Type == MIVITIX.Core.Shared.Enums.Transactions.BillingTransactionType.InsuranceCharge;
                }

                return false;
            }

            internal int GetIdOfSelfPayCharge(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
        }

        /// <summary>
        /// Captures a transaction and a TransactionService so GetRelatedOrderId can run later as a
        /// delegate; both fields must be set first.
        /// </summary>
        private sealed class BillingDialogContext
        {
            public TransactionSearchDTO Transaction;

            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionService TransactionLookupService;

            public BillingDialogContext()
            {
            }

            internal System.Nullable<int> GetRelatedOrderId()
            {
                // The lookup returns a nullable order id; a null Transaction or service throws
                // NullReferenceException here.
                return this.TransactionLookupService.GetRelatedOrderByTransactionId(this.Transaction.Id);
            }
        }

        /// <summary>
        /// Captures an OrderService and an optional order id for a later patient lookup.
        /// </summary>
        private sealed class OrderServiceHolder
        {
            public MIVITIX.Core.BusinessLogic.Services.OrderEntry.OrderService OrderLookup;
            public int? OrderId;

            public OrderServiceHolder()
            {
            }

            internal int GetOrderPatientId()
            {
                // OrderId.Value throws InvalidOperationException when OrderId is null, so callers
                // must check it first; the GetById result is dereferenced without a check.
                return this.OrderLookup.GetById(this.OrderId.Value).PatientId;
            }
        }

        private sealed class FlowClosure
        {
            public BillingTransactionsForm Owner;

            public TransactionSearchDTO Transaction;

            public FlowClosure()
            {
            }

            internal bool IsPaymentImported()
            {
                // The service is created through the owner's providerService on each call, and the
                // finally block disposes it even when IsImportdPayment throws.
                MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments.IPaymentInsuranceServices b = this.Owner.providerService.Create<MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments.PaymentInsuranceServices>();
                try
                {
                    return b.IsImportdPayment(this.Transaction.Id);
                }
                finally
                {
                    if (b != null)
                    {
                        b.Dispose();
                    }
                }
            }
        }

        private sealed class FilterState
        {
            /// <summary>
            /// Holds a captured set of transaction ids for use by later queries.
            /// </summary>
            public System.Collections.Generic.IEnumerable<int> TransactionIds;

            public FilterState()
            {
            }
        }

        private sealed class BillToFilters
        {
            public System.Collections.Generic.List<TransactionSearchDTO> Transactions;

            public BillingTransactionsForm Owner;

            public BillToFilters()
            {
            }

            internal bool MatchesFirstBillTo(TransactionSearchDTO transaction)
            {
                // First throws InvalidOperationException when Transactions is empty; otherwise
                // each row is compared with the first row's BillTo, which the first row always
                // matches.
                return transaction.BillTo == this.Transactions.First<TransactionSearchDTO>().BillTo;
            }

            internal bool ContainsTransactionId(TransactionSearchDTO transaction)
            {
                // Reads the owner's highlightedRows collection at call time, so it reflects
                // changes made after this object was created.
                return this.Owner.highlightedRows.Contains(transaction.Id);
            }
        }

        private sealed class GridRowLookup
        {
            public DevExpress.XtraGrid.Views.Grid.GridView Grid;

            public GridRowLookup()
            {
            }

            internal object GetGridRow(int rowHandle)
            {
                // Grid must be assigned before this is called; the row handle is passed to
                // GridView.GetRow as given.
                return this.Grid.GetRow(rowHandle);
            }
        }

        private sealed partial class ColumnBuilder
        {
            public BillingTransactionsForm Owner;

            /// <summary>
            /// Query over the transaction view that feeds the entity grid.
            /// </summary>
            public System.Linq.IQueryable<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions> TransactionQuery;

            /// <summary>
            /// Callback that receives the configured EntityGrid, typed by the view entity and its
            /// search DTO.
            /// </summary>
            public System.Action<EntityGrid<MIVITIX.Core.Domain.Data.Views.Billing.vwTransactions, MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchDTO>> OnApply;

            public ColumnBuilder()
            {
            }
        }
    }
}
