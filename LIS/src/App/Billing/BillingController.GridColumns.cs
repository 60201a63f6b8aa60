/*
 * Configures the columns of a grid that lists TransactionSearchDTO rows, and provides helpers that
 * read a row's Id. Each Configure method takes a typed column builder and chains settings onto it:
 * a caption looked up in ResourceStrings by a numeric key, an auto-size mode, and, for some
 * columns, a width, a display format, visibility, or whether sorting and filtering are allowed.
 * The static fields have the same delegate shapes as these methods and as the selectors,
 * predicates and loaders used to pick, filter and group search rows. One shared Instance exists so
 * the instance methods can be bound as delegates without creating a new object each time.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;

namespace App.Billing
{
    internal partial class BillingController
    {
        [Serializable]
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each column-setup field has the Action shape of one Configure method below, with the
            /// builder's second type argument matching the column's value type. Several string
            /// fields share one signature, so the signature alone does not say which text column a
            /// field belongs to. Like every static field here, each one holds null until something
            /// assigns it.
            /// </summary>
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup1;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingType>> CachedBillingTypeColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup2;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, DateTime>> CachedDateColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingTransactionType>> CachedTransactionTypeColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, decimal>> CachedAmountColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, PaymentMethod?>> CachedPaymentMethodColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, decimal?>> CachedNullableAmountColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingInvoiceStatus?>> CachedInvoiceStatusColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup3;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup4;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup5;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup6;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, DateTime?>> CachedNullableDateColumnSetup;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, string>> CachedTextColumnSetup7;
            public static Action<GridColumnBuilder2<TransactionSearchDTO, BillingSendingStatus?>> CachedSendingStatusColumnSetup;
            /// <summary>
            /// Row-to-int selectors share one signature. The three Get methods at the end of this
            /// class all return Id, so any of them fits these fields.
            /// </summary>
            public static Func<TransactionSearchDTO, int> SearchIntSelector1;
            public static Func<TransactionSearchDTO, int> SearchIntSelector2;
            public static Func<TransactionSearchDTO, int> SearchIntSelector3;
            public static Func<TransactionSearchDTO, int> SearchIntSelector4;
            /// <summary>
            /// These two string delegates have the shapes of a check that keeps non-empty text and
            /// a projection that trims text. These are the usual steps before passing a set of
            /// string keys to an async loader such as the next field.
            /// </summary>
            public static Func<string, bool> TextNotEmptyPredicate;
            public static Func<string, string> TextTrimSelector;
            /// <summary>
            /// Takes a sequence of string keys and completes with the matching search rows as a
            /// List. The next field only widens that List to IEnumerable, so either form can be
            /// passed on.
            /// </summary>
            public static Func<IEnumerable<string>, Task<List<TransactionSearchDTO>>> LoadSearchRowsByIdsAsync;
            public static Func<List<TransactionSearchDTO>, IEnumerable<TransactionSearchDTO>> ToSearchRowEnumerable;
            public static Func<TransactionSearchDTO, int> SearchIntSelector5;
            public static Func<TransactionSearchDTO, int> SearchIntSelector6;
            public static Func<TransactionSearchDTO, int> SearchIntSelector7;
            public static Func<TransactionSearchDTO, int> SearchIntSelector8;
            /// <summary>
            /// Row predicates and decimal or nullable-decimal selectors, used to filter search rows
            /// and to pull amounts from them for totals.
            /// </summary>
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate1;
            public static Func<TransactionSearchDTO, int> SearchIntSelector9;
            public static Func<TransactionSearchDTO, BillingTransactionType> SearchTransactionTypeSelector;
            /// <summary>
            /// Group predicates take rows already grouped by BillingTransactionType, so a filter on
            /// the group's Key can pick out one transaction type before amounts are summed.
            /// </summary>
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate1;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector1;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate2;
            public static Func<TransactionSearchDTO, decimal?> SearchNullableAmountSelector;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate3;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate2;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector2;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate4;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate3;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector3;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate5;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector4;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate6;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector5;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate7;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector6;
            public static Func<IGrouping<BillingTransactionType, TransactionSearchDTO>, bool> GroupPredicate8;
            public static Func<TransactionSearchDTO, decimal> SearchAmountSelector7;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate19;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate20;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate21;
            public static Func<TransactionSearchDTO, int> SearchIntSelector22;
            /// <summary>
            /// Id selectors for documents and cases attached to a transaction. Their input types
            /// differ from the search-row selectors, so they cannot be swapped with them.
            /// </summary>
            public static Func<TransactionDocumentDTO, int> DocumentIdSelector;
            public static Func<TransactionSearchDTO, int> SearchIntSelector10;
            public static Func<TransactionCaseDTO, int> CaseIdSelector;
            public static Func<TransactionSearchDTO, int> SearchIntSelector11;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate4;
            public static Func<TransactionSearchDTO, int> SearchIntSelector12;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate5;
            public static Func<TransactionSearchDTO, int> SearchIntSelector13;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate6;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate7;
            public static Func<TransactionSearchDTO, int> SearchIntSelector14;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate8;
            public static Func<TransactionSearchDTO, int> SearchIntSelector15;
            public static Func<TransactionSearchDTO, int> SearchIntSelector16;
            public static Func<TransactionSearchDTO, int> SearchIntSelector17;
            public static Func<TransactionSearchDTO, int> SearchIntSelector18;
            public static Func<TransactionSearchDTO, int> SearchIntSelector19;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate9;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate10;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate11;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate12;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate13;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate14;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate15;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate16;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate17;
            public static Func<TransactionSearchDTO, int> SearchIntSelector20;
            public static Func<TransactionSearchDTO, bool> SearchFlagPredicate18;
            public static Func<TransactionSearchDTO, int> SearchIntSelector21;

            /// <summary>
            /// Created once when the type is initialized and shared by all callers. The Configure
            /// and Get methods read no instance state, so one object serves every grid.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// The NotSet value means the column takes the grid-wide AutoSizeColumnsMode. The fixed
            /// width of 100 therefore holds only while that grid-level mode leaves columns unsized.
            /// </summary>
            internal void ConfigureTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(332661))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                      .WithWidth(100);
            }

            /// <summary>
            /// Uses the same sizing pattern as the text column: an inherited auto-size mode with a
            /// 100 width. Only the caption key and the column's value type differ.
            /// </summary>
            internal void ConfigureBillingTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151131))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                      .WithWidth(100);
            }

            /// <summary>
            /// Nothing here sets visibility, so the column keeps the builder's default. Turning off
            /// sorting and filtering stops users from reordering or narrowing rows by this column.
            /// </summary>
            internal void ConfigureHiddenTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                // DisplayedCells fits the width to the header and to the cells in rows currently
                // shown on screen. Scrolling to longer values can therefore change the width.
                column.WithCaption(ResourceStrings.GetString2(168884))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithAllowSort(false)
                      .WithAllowFilter(false);
            }

            /// <summary>
            /// At 150, this is the widest fixed width in this class; the other fixed-width columns
            /// use 100.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime> column)
            {
                // Both the caption and the display format come from ResourceStrings, so the date layout
                // follows whatever that table returns for the given key rather than the current
                // culture's default.
                column.WithCaption(ResourceStrings.GetString2(392900))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                      .WithWidth(150)
                      .WithDisplayFormat(ResourceStrings.GetString2(392919));
            }

            /// <summary>
            /// Sized like the billing-type column: an inherited mode with a width of 100, shown
            /// with its resource caption.
            /// </summary>
            internal void ConfigureTransactionTypeColumn(GridColumnBuilder2<TransactionSearchDTO, BillingTransactionType> column)
            {
                column.WithCaption(ResourceStrings.GetString2(173193))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.NotSet)
                      .WithWidth(100);
            }

            /// <summary>
            /// No width is given because DisplayedCells would override it. The column grows or
            /// shrinks to fit the amounts in the visible rows.
            /// </summary>
            internal void ConfigureAmountColumn(GridColumnBuilder2<TransactionSearchDTO, decimal> column)
            {
                column.WithCaption(ResourceStrings.GetString2(170995))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// This is the only Configure method that sets visibility to true. The hidden-column
            /// methods below set it to false.
            /// </summary>
            internal void ConfigurePaymentMethodColumn(GridColumnBuilder2<TransactionSearchDTO, PaymentMethod?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(171367))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(true);
            }

            /// <summary>
            /// Same content-fitted sizing as the non-nullable amount column. The value type is
            /// decimal?, so rows may carry no amount.
            /// </summary>
            internal void ConfigureNullableAmountColumn(GridColumnBuilder2<TransactionSearchDTO, decimal?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(334801))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// The invoice status is nullable and sized to visible content. Visibility is left to
            /// the builder's default.
            /// </summary>
            internal void ConfigureInvoiceStatusColumn(GridColumnBuilder2<TransactionSearchDTO, BillingInvoiceStatus?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(170005))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells);
            }

            /// <summary>
            /// Builds a hidden column. Nothing here limits editing, so any read-only behaviour must
            /// come from outside this method.
            /// </summary>
            internal void ConfigureReadOnlyTextColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(17642))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// These hidden text columns differ only in their caption keys. Each still gets
            /// DisplayedCells sizing, which applies if the column is later made visible.
            /// </summary>
            internal void ConfigureHiddenNotesColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(18130))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// Hidden text column with its own caption key, following the same pattern as the other
            /// hidden text columns.
            /// </summary>
            internal void ConfigureHiddenCodeColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150970))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// Hidden text column; only the resource key for its caption differs from its
            /// neighbours.
            /// </summary>
            internal void ConfigureHiddenReferenceColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(151007))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// Hidden nullable date column. Unlike the visible DateTime column, it sets no display
            /// format, so the formatting is left to the builder's default.
            /// </summary>
            internal void ConfigureNullableDateColumn(GridColumnBuilder2<TransactionSearchDTO, DateTime?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(400901))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// Hidden text column, configured the same way as the other hidden text columns apart
            /// from its caption key.
            /// </summary>
            internal void ConfigureHiddenStatusColumn(GridColumnBuilder2<TransactionSearchDTO, string> column)
            {
                column.WithCaption(ResourceStrings.GetString2(150837))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// Hidden nullable sending-status column, sized to visible content once it is shown.
            /// </summary>
            internal void ConfigureSendingStatusColumn(GridColumnBuilder2<TransactionSearchDTO, BillingSendingStatus?> column)
            {
                column.WithCaption(ResourceStrings.GetString2(400936))
                      .WithAutoSizeMode(DataGridViewAutoSizeColumnMode.DisplayedCells)
                      .WithVisible(false);
            }

            /// <summary>
            /// Returns the row's Id unchanged. Passing a null transaction throws
            /// NullReferenceException.
            /// </summary>
            internal int GetSearchId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Gives the same result as GetSearchId. For example, a row with Id 42 yields 42 from
            /// all three Get methods.
            /// </summary>
            internal int GetSearchRowId(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }

            /// <summary>
            /// Also returns Id, so keys, row ids and search ids from these three methods always
            /// agree for the same row.
            /// </summary>
            internal int GetSearchKey(TransactionSearchDTO transaction)
            {
                return transaction.Id;
            }
        }
    }
}
