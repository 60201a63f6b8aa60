/*
 * Supplies the transaction search screen with what it needs to filter and show transactions.
 * DelegateCache holds small instance methods that read the filter editors, configure grid columns,
 * and pick out groups, amounts, statuses and ids from TransactionSearchDTO rows. Its static fields
 * keep delegates to some of those methods once they are created. FilterContext.BuildFilters runs
 * the editor's fluent chain: it binds the code text, the date range, the checked types and two
 * lookup panels to vwTransactions columns, adds four predicates built by the owning
 * TransactionActions, and registers a hook that runs after the query is built.
 */
using DevExpress.Data;
using DevExpress.Data.Async.Helpers;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class TransactionActions : GridForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// FilterContext.BuildFilters fills these lazily with delegates over
            /// DelegateCache.Instance. Because they are static, each delegate is shared by every
            /// FilterContext, and two concurrent first calls would at worst create two equivalent
            /// delegates.
            /// </summary>
            public static Func<LookupPanel, IEnumerable<int>> AlternateIdSelector;
            public static Func<CheckedComboBoxEdit, IEnumerable<BillingTransactionType>> CheckedTransactionTypesSelector;
            public static Func<DateTimeSelector, DateTime> DateStartSelector;
            public static Func<LookupPanel, IEnumerable<int>> IdSelector;
            public static Func<TextEdit, string> TrimmedTextSelector;

            // The search filters' value readers, as TransactionFilters reads the same editors.
            internal string GetTrimmedText(TextEdit edit) => edit.Text.Trim();

            /// <summary>
            /// Reads a date editor for BindRange. An empty selector yields
            /// DateTimeSqlRange.MinValue rather than null. A set value is converted to UTC, and
            /// ToUniversalTime treats a value whose Kind is Unspecified as local time.
            /// </summary>
            internal DateTime GetDateOrMinimum(DateTimeSelector selector)
            {
                if (!selector.Value.HasValue)
                {
                    return LIS.Utils.DateTimes.DateTimeSqlRange.MinValue;
                }
                return selector.Value.Value.ToUniversalTime();
            }

            /// <summary>
            /// Casts each checked item's value to BillingTransactionType, so an unchecked combo
            /// gives an empty list. A value that does not unbox to that enum throws
            /// InvalidCastException.
            /// </summary>
            internal IEnumerable<BillingTransactionType> GetCheckedTransactionTypes(CheckedComboBoxEdit edit)
            {
                return edit.Properties.Items.GetCheckedValues().ConvertAll(value => (BillingTransactionType)value);
            }

            /// <summary>
            /// GetIds and GetAlternateIds both return the panel's SelectedIdsView unchanged.
            /// BuildFilters caches them in the separate IdSelector and AlternateIdSelector fields
            /// for its two lookup panels.
            /// </summary>
            internal IEnumerable<int> GetIds(LookupPanel panel) => panel.SelectedIdsView;

            internal IEnumerable<int> GetAlternateIds(LookupPanel panel) => panel.SelectedIdsView;

            // The transaction grid's column captions, as TransactionFilters sets the same columns (Code,
            // BillTo, PayerInfo, Date, Type, Amount) in its own DelegateCache.
            internal void ConfigureTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                // Fixed width of 100. As in every Configure method here, the caption comes from
                // ResourceStrings by a numeric key.
                column.WithCaption(ResourceStrings.GetString2(332661))
                    .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
                    .WithWidth(100);
            }

            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<TransactionSearchDTO, MIVITIX.Core.Shared.Enums.BillingType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151131))
                    .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
                    .WithWidth(100);
            }

            /// <summary>
            /// Unlike the other text column, this one sizes to its displayed cells and turns off
            /// sorting, filtering and the auto-filter row.
            /// </summary>
            internal void ConfigureDisplayedTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(168884))
                    .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells)
                    .WithAllowSort(false)
                    .WithAllowFilter(false)
                    .WithAutoFilter(false);
            }

            /// <summary>
            /// The date column is 150 wide and uses a display pattern taken from the resources. It
            /// sorts descending, so the newest transactions come first by default.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime> column)
            {
                column.WithCaption(ResourceStrings.GetString2(392900))
                    .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
                    .WithWidth(150)
                    .WithDisplayFormat(ResourceStrings.GetString2(392919))
                    .WithSortOrder(ColumnSortOrder.Descending);
            }

            internal void ConfigureTransactionTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingTransactionType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173193))
                    .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.NotSet)
                    .WithWidth(100);
            }

            /// <summary>
            /// The amount column sizes to its displayed cells and keeps the default sorting and
            /// filtering.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<TransactionSearchDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(170995))
                    .WithAutoSizeMode(System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// IsZeroTypeGroup, IsZeroTypeGroupForSum and IsZeroTypeGroupForTotal all test the same
            /// thing: whether a group keyed by type is the Transaction group. The Is…Group methods
            /// below do the same for Payment, Adjustment, Refund and Debit.
            /// </summary>
            internal bool IsZeroTypeGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Transaction;
            }

            /// <summary>
            /// Returns Balance as it is, so a null balance stays null and the caller must handle
            /// it.
            /// </summary>
            internal decimal? GetBalance(TransactionSearchDTO transaction)
            {
                return transaction.Balance;
            }

            internal bool IsZeroTypeGroupForSum(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Transaction;
            }

            /// <summary>
            /// True only for Locked invoices; IsInvoiceStatusThree and IsInvoiceStatusThreeRow test
            /// for Invoiced instead.
            /// </summary>
            internal bool IsInvoiceStatusFour(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus == BillingInvoiceStatus.Locked;
            }

            /// <summary>
            /// Every GetAmount… selector returns the row's Amount unchanged; they differ only in
            /// name.
            /// </summary>
            internal decimal GetAmount(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsZeroTypeGroupForTotal(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Transaction;
            }

            internal bool IsInvoiceStatusThree(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceStatus == BillingInvoiceStatus.Invoiced;
            }

            internal decimal GetAmountForStatusThree(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeOneGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Payment;
            }

            internal decimal GetAmountForTypeOne(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeSixGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Adjustment;
            }

            internal decimal GetAmountForTypeSix(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeFiveGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Refund;
            }

            internal decimal GetAmountForTypeFive(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            internal bool IsTypeFourGroup(IGrouping<BillingTransactionType, TransactionSearchDTO> group)
            {
                return group.Key == BillingTransactionType.Debit;
            }

            internal decimal GetAmountForTypeFour(TransactionSearchDTO transaction)
            {
                return transaction.Amount;
            }

            /// <summary>
            /// The HasTransactionType… variants are true for every type except Transaction, and
            /// IsTypeNone is their exact opposite.
            /// </summary>
            internal bool HasTransactionType(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Transaction;
            }

            /// <summary>
            /// Matches Pending; IsSendingStatusEmpty below matches Unknown.
            /// </summary>
            internal bool IsSendingStatusOne(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceSendingStatus == BillingSendingStatus.Pending;
            }

            /// <summary>
            /// GetLisId, GetRecordId, GetSearchRecordId, GetSearchDtoId, GetRowId and GetEntryId
            /// all return the row's Id. GetDocumentId and GetCaseId do the same for document and
            /// case DTOs.
            /// </summary>
            internal int GetLisId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal bool HasTransactionTypeForSum(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Transaction;
            }

            internal bool IsSendingStatusEmpty(TransactionSearchDTO transaction)
            {
                return transaction.InvoiceSendingStatus == BillingSendingStatus.Unknown;
            }

            internal int GetRecordId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Pair this with GetClientId. That method casts the nullable ClientId to int, which
            /// throws InvalidOperationException when it is null, so it should only see rows this
            /// check accepted. HasPatientId and GetPatientId follow the same rule.
            /// </summary>
            internal bool HasClientId(TransactionSearchDTO transaction)
            {
                return transaction.ClientId != null;
            }

            internal int GetClientId(TransactionSearchDTO transaction)
            {
                return (int)transaction.ClientId;
            }

            internal bool HasPatientId(TransactionSearchDTO transaction)
            {
                return transaction.PatientId != null;
            }

            internal int GetPatientId(TransactionSearchDTO transaction)
            {
                return (int)transaction.PatientId;
            }

            internal bool HasTransactionTypeForCount(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Transaction;
            }

            internal bool IsInvoiceStatusThreeRow(TransactionSearchDTO row)
            {
                return row.InvoiceStatus == BillingInvoiceStatus.Invoiced;
            }

            internal bool HasTransactionTypeForList(TransactionSearchDTO transaction)
            {
                return transaction.Type != BillingTransactionType.Transaction;
            }

            internal int GetSearchRecordId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetDocumentId(TransactionDocumentDTO document)
            {
                return document.Id;
            }

            internal int GetSearchDtoId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal int GetCaseId(TransactionCaseDTO transactionCase)
            {
                return transactionCase.Id;
            }

            internal int GetRowId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Like GetClientId, these casts are unguarded and throw InvalidOperationException for
            /// a row with no ClientId or PatientId.
            /// </summary>
            internal int GetClientIdValue(TransactionSearchDTO transaction)
            {
                return (int)transaction.ClientId;
            }

            internal int GetPatientIdValue(TransactionSearchDTO transaction)
            {
                return (int)transaction.PatientId;
            }

            internal int GetEntryId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            internal bool IsTypeNone(TransactionSearchDTO transaction)
            {
                return transaction.Type == BillingTransactionType.Transaction;
            }

            /// <summary>
            /// In an asynchronously loaded grid, a row may still be a NotLoadedObject placeholder;
            /// only other rows count as loaded.
            /// </summary>
            internal bool IsLoadedObject(object row)
            {
                return !(row is NotLoadedObject);
            }

            /// <summary>
            /// A null row gives null through the ?. operator. A row that is not the thread-safe
            /// proxy throws InvalidCastException at the cast. An OriginalRow that is not a
            /// TransactionSearchDTO gives null through as.
            /// </summary>
            internal TransactionSearchDTO UnwrapSearchDto(object row)
            {
                return ((ReadonlyThreadSafeProxyForObjectFromAnotherThread)row)?.OriginalRow as TransactionSearchDTO;
            }
        }

        private sealed partial class FilterContext
        {
            /// <summary>
            /// The owning form whose editors and predicate builders BuildFilters reads. It must be
            /// set before BuildFilters runs, or the first access to Report throws
            /// NullReferenceException.
            /// </summary>
            public TransactionActions Report;

            public IQueryable<vwTransactions> Transactions;

            /// <summary>
            /// The hook passed to OnQueryBuilt. If the caller has already set it, it is used as it
            /// is; otherwise BuildFilters fills it with BuildSearchFilters and keeps it for later
            /// calls.
            /// </summary>
            public Action<EntityGrid<vwTransactions, TransactionSearchDTO>> CustomizeQuery;

            internal void BuildFilters(EntityEditor<vwTransactions, TransactionSearchDTO> editor)
            {
                // Each Bind and AddPredicate call returns an EntityEditor that the next step
                // builds on. The filters are therefore added in this order: status display off,
                // code text, date range, types, the two lookup panels, the four predicates, then
                // the query hook.
                EntityEditor<vwTransactions, TransactionSearchDTO> editorWithoutStatus = editor.SetShowStatus(false);
                Expression<Func<vwTransactions, string>> codeExpression = transaction => transaction.Code;
                TextEdit codeEdit = Report.searchEdit;
                // The ?? assignment creates the delegate over DelegateCache.Instance on first use
                // and reuses the cached one afterwards. Every selector below follows the same
                // pattern.
                Func<TextEdit, string> codeText = TransactionActions.DelegateCache.TrimmedTextSelector ?? (TransactionActions.DelegateCache.TrimmedTextSelector = new Func<TextEdit, string>(TransactionActions.DelegateCache.Instance.GetTrimmedText));
                // The trimmed search text is matched against vwTransactions.Code.
                EntityEditor<vwTransactions, TransactionSearchDTO> codeBound = editorWithoutStatus.BindValue<string, TextEdit>(codeExpression, codeEdit, codeText);
                // The transaction grid's StartEditor and EndEditor are both read through the same
                // GetDateOrMinimum selector and bound to Date.
                EntityEditor<vwTransactions, TransactionSearchDTO> dateBound = codeBound.BindRange<DateTime, DateTimeSelector>(transaction => transaction.Date, Report.transactionGrid.StartEditor,
                    Report.transactionGrid.EndEditor, TransactionActions.DelegateCache.DateStartSelector ?? (TransactionActions.DelegateCache.DateStartSelector = new Func<DateTimeSelector, DateTime>(TransactionActions.DelegateCache.Instance.GetDateOrMinimum)), "", "");
                // The transaction types checked in statusComboBox restrict Type.
                EntityEditor<vwTransactions, TransactionSearchDTO> typeBound = dateBound.BindValues<BillingTransactionType, CheckedComboBoxEdit>(transaction => transaction.Type, Report.statusComboBox, TransactionActions.DelegateCache.CheckedTransactionTypesSelector ?? (TransactionActions.DelegateCache.CheckedTransactionTypesSelector = new Func<CheckedComboBoxEdit, IEnumerable<BillingTransactionType>>(TransactionActions.DelegateCache.Instance.GetCheckedTransactionTypes)));
                // The ids selected in adjustmentLookup restrict BillTypeId.
                EntityEditor<vwTransactions, TransactionSearchDTO> billTypeBound = typeBound.BindValues<int, LookupPanel>(transaction => transaction.BillTypeId.Value, Report.adjustmentLookup, TransactionActions.DelegateCache.IdSelector ?? (TransactionActions.DelegateCache.IdSelector = new Func<LookupPanel, IEnumerable<int>>(TransactionActions.DelegateCache.Instance.GetIds)));
                // The ids selected in billingTypeFilter restrict PayerId. The four predicate
                // builders are passed as Func factories and are not called here, so each
                // expression is produced whenever the editor invokes its factory rather than at
                // binding time.
                billTypeBound.BindValues<int, LookupPanel>(transaction => transaction.PayerId.Value, Report.billingTypeFilter, TransactionActions.DelegateCache.AlternateIdSelector ?? (TransactionActions.DelegateCache.AlternateIdSelector = new Func<LookupPanel, IEnumerable<int>>(TransactionActions.DelegateCache.Instance.GetAlternateIds))).AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(Report.BuildClientFilter)).AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(Report.BuildPatientFilter)).AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(Report.BuildRemarkCodeFilter)).AddPredicate(new Func<Expression<Func<vwTransactions, bool>>>(Report.BuildAdjustmentCodeFilter)).OnQueryBuilt(CustomizeQuery ?? (CustomizeQuery = new Action<EntityGrid<vwTransactions, TransactionSearchDTO>>(BuildSearchFilters)));
            }
        }
    }
}
