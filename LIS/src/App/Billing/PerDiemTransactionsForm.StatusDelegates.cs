/*
 * Predicates and selectors over TransactionSearchPerDiemDTO rows compare its string Status,
 * SendingStatus and Type fields with enum member names from Enum.GetName. A row therefore matches
 * only when the field holds exactly that name text, compared case-sensitively. DelegateCache also
 * sets up sorting and columns for ClientSummary lookups, creating delegates on first use, storing
 * them in static fields and reusing them, each bound through the Instance member. The smaller
 * nested classes carry captured values for deferred calls: RelatedTransactionQuery asks the search
 * service for related rows, TransactionMatchQuery with TransactionMatchFilter tests a list for a
 * row with the same Id and Type, and BillingRun holds client ids with an invoice service.
 */
using DevExpress.Data;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
    internal partial class PerDiemTransactionsForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// These static fields are null until ApplyCodeNameSort or the two column-setup methods
            /// first assign them through the ?? pattern, after which every later call, on any
            /// instance, reuses the same delegate objects.
            /// </summary>
            public static Action<GridColumnConfigurator<ClientSummary>> CachedCodeSortStep;
            public static Action<GridColumnConfigurator<ClientSummary>> CachedNameSortStep;
            public static Action<GridColumnBuilder2<ClientSummary, string>> CachedNameSortAction;
            public static Action<GridColumnBuilder2<ClientSummary, string>> CachedCodeNameSortAction;
            /// <summary>
            /// True only when Status equals the Draft or Submitted name; a null Status fails both
            /// string comparisons and gives false.
            /// </summary>
            internal bool IsDraftOrSubmittedStatus(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Status == Enum.GetName(typeof(BillingInvoiceStatus), BillingInvoiceStatus.Draft)
                    || transaction.Status == Enum.GetName(typeof(BillingInvoiceStatus), BillingInvoiceStatus.Submitted);
            }

            /// <summary>
            /// Matches only the exact Sent name, so an empty or null SendingStatus gives false.
            /// </summary>
            internal bool IsSentSendingStatus(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Sent);
            }

            internal bool IsPendingSendingStatus(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Pending);
            }

            /// <summary>
            /// Both conditions must hold: an open status and Amount equal to Balance. For example,
            /// Amount 100 with Balance 100 gives true, Balance 40 gives false, and since Balance is
            /// nullable, a null Balance also gives false, because a lifted equality against null is
            /// false.
            /// </summary>
            internal bool IsOpenWithFullBalance(TransactionSearchPerDiemDTO transaction)
            {
                if (transaction.Status == Enum.GetName(typeof(BillingInvoiceStatus), BillingInvoiceStatus.Draft)
                    || transaction.Status == Enum.GetName(typeof(BillingInvoiceStatus), BillingInvoiceStatus.Submitted))
                {
                    return transaction.Amount == transaction.Balance;
                }
                return false;
            }

            /// <summary>
            /// Same test as IsPendingSendingStatus, kept as a separate method so it can back a
            /// separate delegate.
            /// </summary>
            internal bool IsPendingSendingStatusForSelection(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Pending);
            }

            internal bool IsSentSendingStatusForSelection(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Sent);
            }

            /// <summary>
            /// True for Sent, Pending or an empty string. A null SendingStatus is not equal to
            /// string.Empty, so it gives false.
            /// </summary>
            internal bool IsUnsentSendingStatus(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Sent)
                    || transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Pending)
                    || transaction.SendingStatus == string.Empty;
            }

            internal bool IsPendingSendingStatusForCheck(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Pending);
            }

            internal bool IsSentSendingStatusForCheck(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Sent);
            }

            /// <summary>
            /// Same three-way test as IsUnsentSendingStatus: Sent, Pending or empty match, and null
            /// does not.
            /// </summary>
            internal bool IsUnsentSendingStatusForCheck(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Sent)
                    || transaction.SendingStatus == Enum.GetName(typeof(BillingSendingStatus), BillingSendingStatus.Pending)
                    || transaction.SendingStatus == string.Empty;
            }

            /// <summary>
            /// Sorts descending by the columns that AddCodeSortStep configures, then descending by
            /// those of AddCodeOrdering. Each ?? fills its cached field on the first call, so later
            /// calls pass the same delegate instances.
            /// </summary>
            internal void ApplyCodeNameSort(IDtoQuery2<ClientSummary> query)
            {
                query.SortBy(CachedCodeSortStep ?? (CachedCodeSortStep = new Action<GridColumnConfigurator<ClientSummary>>(Instance.AddCodeSortStep)), ColumnSortOrder.Descending)
                    .ThenSortBy(CachedNameSortStep ?? (CachedNameSortStep = new Action<GridColumnConfigurator<ClientSummary>>(Instance.AddCodeOrdering)), ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Adds Code, Name and ActiveDisplay as editable columns in that order. Only
            /// ActiveDisplay gets a builder callback, which sets its caption from resource 13842.
            /// That callback is itself cached in CachedNameSortAction on first use.
            /// </summary>
            internal void AddCodeSortStep(GridColumnConfigurator<ClientSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, CachedNameSortAction ?? (CachedNameSortAction = new Action<GridColumnBuilder2<ClientSummary, string>>(Instance.ApplyCodeSortCallback)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyCodeSortCallback(GridColumnBuilder2<ClientSummary, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// Adds the same three columns as AddCodeSortStep, but caches its caption callback in
            /// CachedCodeNameSortAction, so the two setups hold separate delegate fields.
            /// </summary>
            internal void AddCodeOrdering(GridColumnConfigurator<ClientSummary> configurator)
            {
                configurator
                    .AddEditableColumn<string>(x => x.Code, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.Name, null, null, null, null, null, false, Priority2.None, null, null, null, null, false)
                    .AddEditableColumn<string>(x => x.ActiveDisplay, CachedCodeNameSortAction ?? (CachedCodeNameSortAction = new Action<GridColumnBuilder2<ClientSummary, string>>(Instance.ApplyNameSortCallback)), null, null, null, null, false, Priority2.None, null, null, null, null, false);
            }

            internal void ApplyNameSortCallback(GridColumnBuilder2<ClientSummary, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(13842));
            }

            /// <summary>
            /// A plain two-column setup of Code then Name on a GridConfigurator, with no cached
            /// delegates and no caption callback.
            /// </summary>
            internal void AddCodeAndNameOrdering(GridConfigurator<ClientSummary> configurator)
            {
                configurator
                    .AddColumn<string>(x => x.Code, null, null, null, null)
                    .AddColumn<string>(x => x.Name, null, null, null, null);
            }

            /// <summary>
            /// True only for rows whose Type equals the Invoice name.
            /// </summary>
            internal bool IsStandardPerDiemType(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Type == Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.Invoice);
            }

            internal decimal GetStandardAmount(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsStandardPerDiemTypeCheck(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Type == Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.Invoice);
            }

            /// <summary>
            /// A null Balance becomes 0, so sums over these rows never see a null.
            /// </summary>
            internal decimal GetStandardBalanceOrZero(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Balance.GetValueOrDefault();
            }

            /// <summary>
            /// Requires Type to be Invoice and Status to be Paid; any other type gives false
            /// without checking Status.
            /// </summary>
            internal bool IsStandardTypeWithPaidStatus(TransactionSearchPerDiemDTO transaction)
            {
                if (transaction.Type == Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.Invoice))
                {
                    return transaction.Status == Enum.GetName(typeof(BillingInvoiceStatus), BillingInvoiceStatus.Paid);
                }
                return false;
            }

            internal decimal GetStandardAmountForPaid(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Amount;
            }

            /// <summary>
            /// Matches rows whose Type equals the Payment name.
            /// </summary>
            internal bool IsTypeOneTransaction(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Type == Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.Payment);
            }

            internal decimal GetTypeOneAmount(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Amount;
            }

            /// <summary>
            /// Matches rows whose Type equals the CreditNote name.
            /// </summary>
            internal bool IsTypeTwoTransaction(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Type == Enum.GetName(typeof(BillingTransactionTypePerDiem), BillingTransactionTypePerDiem.CreditNote);
            }

            internal decimal GetTypeTwoAmount(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Amount;
            }

            /// <summary>
            /// These four selectors each return ClientId unchanged, so each can serve as its own
            /// delegate for grouping or filtering by client.
            /// </summary>
            internal int GetClientId(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.ClientId;
            }

            internal int GetClientIdForMatch(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.ClientId;
            }

            internal int GetClientIdForFilter(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.ClientId;
            }

            internal int GetClientIdForSearch(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.ClientId;
            }

            /// <summary>
            /// Compares Type with a text loaded from resources rather than an enum name, so the
            /// result depends on what resource 407693 returns.
            /// </summary>
            internal bool IsTypeMatchingLabel(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Type == ResourceStrings.GetString2(407693);
            }

            internal bool IsTypeMatchingLabelCheck(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Type == ResourceStrings.GetString2(407693);
            }

            /// <summary>
            /// Returns the row's Id as a plain int selector.
            /// </summary>
            internal int GetLisId(TransactionSearchPerDiemDTO transaction)
            {
                return transaction.Id;
            }
        }
        /// <summary>
        /// All three fields must be set before GetRelatedTransactions runs. The call goes straight
        /// to the service with the stored id and type, and a null searchService throws a
        /// NullReferenceException.
        /// </summary>
        private sealed class RelatedTransactionQuery
        {
            public int transactionId;
            public BillingTransactionTypePerDiem transactionType;
            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.TransactionSearchPerDiemService searchService;

            internal System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO> GetRelatedTransactions()
            {
                return this.searchService.GetRelatedTransactionByType(this.transactionId, this.transactionType);
            }
        }
        /// <summary>
        /// The transactions list must be assigned before HasMatchingTransaction is called.
        /// </summary>
        private sealed class TransactionMatchQuery
        {
            public System.Collections.Generic.List<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO> transactions;

            internal bool HasMatchingTransaction(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO transaction)
            {
                // A new filter is built per call and holds the probed row, so the predicate passed
                // to Any compares each list element against that row.
                PerDiemTransactionsForm.TransactionMatchFilter filter = new PerDiemTransactionsForm.TransactionMatchFilter();
                filter.transaction = transaction;
                // Any stops at the first match and returns false for an empty list. A null list
                // throws ArgumentNullException.
                return global::System.Linq.Enumerable.Any<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO>(this.transactions, new global::System.Func<MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO, bool>(filter.IsSameIdAndType));
            }
        }

        private sealed class TransactionMatchFilter
        {
            public MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO transaction;

            /// <summary>
            /// Both Id and Type must agree. For example, Id 5 with Type "Invoice" against Id 5 with
            /// Type "Payment" gives false, because equal ids alone are not enough.
            /// </summary>
            internal bool IsSameIdAndType(MIVITIX.Core.DataTransferObjects.Billing.Transactions.TransactionSearchPerDiemDTO candidate)
            {
                if (candidate.Id == this.transaction.Id)
                {
                    return candidate.Type == this.transaction.Type;
                }
                return false;
            }
        }
        private sealed partial class BillingRun
        {
            /// <summary>
            /// ClientIds and InvoiceService are public fields with no initializer, so they stay
            /// null until assigned.
            /// </summary>
            public System.Collections.Generic.List<int> ClientIds;
            public MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices.InvoicePerDiemService InvoiceService;
        }
    }
}
