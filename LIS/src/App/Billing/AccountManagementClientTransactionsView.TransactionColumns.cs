/*
 * Supplies the callbacks that build and describe the client-transactions grid of
 * AccountManagementClientTransactionsView. BuildTransactionColumns adds seven text columns, each
 * bound by a property selector, and hands most of them a configuration method kept in a
 * Cached...Setter field, so each delegate is created once and reused. The configuration methods
 * set localized captions from ResourceStrings, hide the Id column and align Balance. The remaining
 * methods are per-transaction selectors and predicates over single transactions or IGrouping sets
 * keyed by BillingTransactionType, each returning one field or one match test.
 */
using System.Linq;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.AccountManagement;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace App.Billing;

internal partial class AccountManagementClientTransactionsView : ScannerForm
{
    private sealed partial class DelegateCache
    {
        internal void BuildTransactionColumns(GridColumnBuilder5<AccountManagementClientTransactionsDTO> builder)
        {
            // Columns appear in call order: Id, Code, Name, TransactionType, Amount, Balance,
            // Status. Each ??= stores Instance's method in the cache field only while that field
            // is null, so the method-group conversion allocates a delegate only on the first
            // build. Amount passes null instead of a configurator, so it gets no caption or
            // alignment from this class. The trailing arguments are identical for all seven
            // columns.
            builder
                .AddTextColumn(transaction => transaction.Id,
                    CachedIdSetter ??= Instance.SortById,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(transaction => transaction.Code,
                    CachedCodeSetter ??= Instance.ConfigureCodeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(transaction => transaction.Name,
                    CachedNameSetter ??= Instance.ConfigureNameColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(transaction => transaction.TransactionType,
                    CachedTypeSetter ??= Instance.ConfigureTypeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(transaction => transaction.Amount,
                    null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(transaction => transaction.Balance,
                    CachedBalanceSetter ??= Instance.AlignBalanceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(transaction => transaction.Status,
                    CachedStatusSetter ??= Instance.ConfigureStatusColumn,
                    null, null, null, null, false, Priority2.None, null, false);
        }

        /// <summary>
        /// Sorts nothing: it captions the Id column, keeps it out of customization and makes it
        /// invisible, so Id stays bound but is not shown.
        /// </summary>
        internal void SortById(GridColumnBuilder2<AccountManagementClientTransactionsDTO, int> column)
        {
            column.WithCaption(ResourceStrings.GetString2(82514))
                .HideFromCustomization()
                .WithVisible(false);
        }

        internal void ConfigureCodeColumn(GridColumnBuilder2<AccountManagementClientTransactionsDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(332661));
        }

        internal void ConfigureNameColumn(GridColumnBuilder2<AccountManagementClientTransactionsDTO, string> column)
        {
            column.WithCaption(ResourceStrings.GetString2(6589));
        }

        internal void ConfigureTypeColumn(GridColumnBuilder2<AccountManagementClientTransactionsDTO, BillingTransactionType> column)
        {
            column.WithCaption(ResourceStrings.GetString2(332690));
        }

        internal void AlignBalanceColumn(GridColumnBuilder2<AccountManagementClientTransactionsDTO, decimal> column)
        {
            // Far aligns both header and cells to the trailing edge, which is the right side in a
            // left-to-right layout. No caption is set here.
            column.WithHeaderAndCellAlignment(HorzAlignment.Far, VertAlignment.Center);
        }

        internal void ConfigureStatusColumn(GridColumnBuilder2<AccountManagementClientTransactionsDTO, BillingInvoiceStatus?> column)
        {
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        internal BillingTransactionType GetTransactionType(AccountManagementClientTransactionsDTO transaction)
        {
            // Returns the field unchanged; it serves as a key selector for grouping by
            // BillingTransactionType.
            return transaction.TransactionType;
        }

        internal bool HasNoTransactionTypeGroup(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            // Returns true only for a group whose key is Charge; HasNoTransactionTypeGroupTotal,
            // HasNoTransactionTypeGroupCount and HasNoTransactionTypeGroupAverage make the same
            // test.
            return group.Key == BillingTransactionType.Charge;
        }

        internal decimal GetAmountOfGroup(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal bool HasNoTransactionTypeGroupTotal(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            return group.Key == BillingTransactionType.Charge;
        }

        internal decimal GetBalance(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Balance;
        }

        internal bool HasNoTransactionTypeGroupCount(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            return group.Key == BillingTransactionType.Charge;
        }

        internal bool IsStatusFourInvoice(AccountManagementClientTransactionsDTO transaction)
        {
            // GetValueOrDefault turns a null Status into the enum's zero value. A transaction with
            // no status therefore matches here only if Return is that zero value.
            return transaction.Status.GetValueOrDefault() == BillingInvoiceStatus.Return;
        }

        internal decimal GetAmountOfStatusFour(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal bool HasNoTransactionTypeGroupAverage(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            return group.Key == BillingTransactionType.Charge;
        }

        internal bool IsStatusThreeInvoice(AccountManagementClientTransactionsDTO transaction)
        {
            // The same null rule applies: a missing Status counts as Paid only when Paid is the
            // enum's zero value.
            return transaction.Status.GetValueOrDefault() == BillingInvoiceStatus.Paid;
        }

        internal decimal GetAmountOfStatusThree(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal bool IsTypeOneGroup(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            // The type predicates each match one key: Payment here, then Deposit, Deduction and
            // Credit below. Each is paired with an amount selector that returns Amount as stored,
            // with no sign change.
            return group.Key == BillingTransactionType.Payment;
        }

        internal decimal GetAmountOfTypeOne(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal bool IsTypeSixGroup(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            return group.Key == BillingTransactionType.Deposit;
        }

        internal decimal GetAmountOfTypeSix(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal bool IsTypeFiveGroup(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            return group.Key == BillingTransactionType.Deduction;
        }

        internal decimal GetAmountOfTypeFive(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal bool IsTypeFourGroup(IGrouping<BillingTransactionType, AccountManagementClientTransactionsDTO> group)
        {
            return group.Key == BillingTransactionType.Credit;
        }

        internal decimal GetAmountOfTypeFour(AccountManagementClientTransactionsDTO transaction)
        {
            return transaction.Amount;
        }

        internal void ConfigureClientNameColumn(GridColumnBuilder2<ClientDTO, string> column)
        {
            // Uses the same resource key as ConfigureStatusColumn, so both captions show the same
            // text. Its column binds ClientDTO rather than a transaction.
            column.WithCaption(ResourceStrings.GetString2(13842));
        }

        internal int GetTransactionId2(AccountManagementClientTransactionsDTO transaction)
        {
            // Returns the same Id that the hidden Id column binds.
            return transaction.Id;
        }

        internal bool IsPayableTransactionType(AccountManagementClientTransactionsDTO transaction)
        {
            // True for exactly five types: Charge, Payment, Deposit, Adjustment and Refund. For
            // example, a Deduction or a Credit transaction returns false, as does any other enum
            // value.
            return transaction.TransactionType == BillingTransactionType.Charge ||
                   transaction.TransactionType == BillingTransactionType.Payment ||
                   transaction.TransactionType == BillingTransactionType.Deposit ||
                   transaction.TransactionType == BillingTransactionType.Adjustment ||
                   transaction.TransactionType == BillingTransactionType.Refund;
        }
    }
}
