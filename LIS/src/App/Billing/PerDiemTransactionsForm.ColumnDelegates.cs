/*
 * Builds the column layout of the per-diem transaction search grid for TransactionSearchPerDiemDTO
 * rows. ApplyPerDiemFilters chains ten AddTextColumn calls on the builder it is given, one per DTO
 * property. Each call gets a configure delegate that sets the caption from ResourceStrings and,
 * for some columns, visibility, width fitting, display format or sort order. These delegates and
 * the date formatter live in static fields of DelegateCache and are created on first use from the
 * shared Instance, so later grid setups reuse the same delegate objects. IsPerDiemType is a
 * separate check on a row's Type string.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;

namespace App.Billing
{
    internal partial class PerDiemTransactionsForm : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Each static delegate field starts null. ApplyPerDiemFilters fills it through a ??
            /// assignment the first time its column is added, and nothing here resets it
            /// afterwards.
            /// </summary>
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, int>> SetIdColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, string>> SetNoteColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, string>> SetReferenceColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, DateTime>> SetDateColumn;
            /// <summary>
            /// Unlike the other fields, this holds a value formatter rather than a column
            /// configurer. It is bound to FormatLocalDate and passed as the fourth argument of the
            /// Date column call.
            /// </summary>
            public static Func<DateTime, string> FormatDate;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, string>> SetTypeColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, decimal>> SetAmountColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, string>> SetCodeColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, decimal?>> SetNullableAmountColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, PaymentMethod?>> SetPaymentMethodColumn;
            public static Action<GridColumnBuilder2<TransactionSearchPerDiemDTO, string>> SetDescriptionColumn;
            /// <summary>
            /// Every cached delegate is bound to this one shared object. None of the bound methods
            /// read instance state, so the results do not depend on which instance they are bound
            /// to.
            /// </summary>
            public static readonly DelegateCache Instance = new DelegateCache();

            /// <summary>
            /// Returns nothing. It only feeds builder calls, and the grid ends up with the columns
            /// in the order of this chain: Id, Code, ClientName, Date, Type, Amount, SendingStatus,
            /// Balance, PaymentMethod, Status.
            /// </summary>
            internal void ApplyPerDiemFilters(GridColumnBuilder5<TransactionSearchPerDiemDTO> builder)
            {
                // Each AddTextColumn returns the builder that the next call extends. The repeated
                // null and false arguments are identical across all ten calls; only the Date
                // column also supplies a value in the fourth slot.
                var gridViewOptions = builder.AddTextColumn<int>(
                    x => x.Id,
                    SetIdColumn ?? (SetIdColumn = Instance.ConfigureIdColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<string>(
                    x => x.Code,
                    SetNoteColumn ?? (SetNoteColumn = Instance.ConfigureCodeColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<string>(
                    x => x.ClientName,
                    SetReferenceColumn ?? (SetReferenceColumn = Instance.ConfigureClientNameColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<DateTime>(
                    x => x.Date,
                    SetDateColumn ?? (SetDateColumn = Instance.ConfigureDateColumn),
                    null,
                    FormatDate ?? (FormatDate = Instance.FormatLocalDate),
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<string>(
                    x => x.Type,
                    SetTypeColumn ?? (SetTypeColumn = Instance.ConfigureTypeColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<decimal>(
                    x => x.Amount,
                    SetAmountColumn ?? (SetAmountColumn = Instance.ConfigureAmountColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<string>(
                    x => x.SendingStatus,
                    SetCodeColumn ?? (SetCodeColumn = Instance.ConfigureSendingStatusColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<decimal?>(
                    x => x.Balance,
                    SetNullableAmountColumn ?? (SetNullableAmountColumn = Instance.ConfigureBalanceColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<PaymentMethod?>(
                    x => x.PaymentMethod,
                    SetPaymentMethodColumn ?? (SetPaymentMethodColumn = Instance.ConfigurePaymentMethodColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false)
                    .AddTextColumn<string>(
                    x => x.Status,
                    SetDescriptionColumn ?? (SetDescriptionColumn = Instance.ConfigureStatusColumn),
                    null,
                    null,
                    null,
                    null,
                    false,
                    Priority2.None,
                    null,
                    false);
            }

            /// <summary>
            /// Configures the Id column so it is present in the grid's data but not shown.
            /// </summary>
            internal void ConfigureIdColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, int> param)
            {
                // WithVisible(false) hides the column. HideFromCustomization is applied on top of
                // that, so the column is not offered as a hidden column to bring back.
                GridColumnBuilder2<TransactionSearchPerDiemDTO, int> i = param.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, string> param)
            {
                // Only the caption is set. Width, visibility and sorting stay at whatever the
                // builder defaults to.
                GridColumnBuilder2<TransactionSearchPerDiemDTO, string> i = param.WithCaption(ResourceStrings.GetString2(332661));
            }

            internal void ConfigureClientNameColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, string> param)
            {
                GridColumnBuilder2<TransactionSearchPerDiemDTO, string> i = param.WithCaption(ResourceStrings.GetString2(6589));
            }

            /// <summary>
            /// The only column given an explicit sort order.
            /// </summary>
            internal void ConfigureDateColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, DateTime> param)
            {
                // The display format uses the same resource key as FormatLocalDate, so the grid's
                // date pattern and the formatter's text agree. Descending order puts later dates
                // first when the grid sorts by this column.
                GridColumnBuilder2<TransactionSearchPerDiemDTO, DateTime> min = param.WithCaption(ResourceStrings.GetString2(392900)).WithDisplayFormat(ResourceStrings.GetString2(392919)).WithSortOrder(ColumnSortOrder.Descending);
            }

            /// <summary>
            /// Converts to local time before formatting, with the same pattern the Date column
            /// uses.
            /// </summary>
            internal string FormatLocalDate(DateTime o)
            {
                // ToLocalTime returns a Local-kind value unchanged and treats Unspecified as UTC.
                // For example, a UTC 12:00 on a machine at UTC+2 becomes 14:00 here.
                DateTime dateTime = o.ToLocalTime();
                return dateTime.ToString(ResourceStrings.GetString2(392919));
            }

            internal void ConfigureTypeColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, string> param)
            {
                // The builder's return value is discarded. Any effect of WithCaption must
                // therefore happen on param itself, as with the other configurers.
                param.WithCaption(ResourceStrings.GetString2(173193));
            }

            internal void ConfigureAmountColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, decimal> param)
            {
                // FitToBestWidth is applied to three columns only: Amount, Balance and Status.
                GridColumnBuilder2<TransactionSearchPerDiemDTO, decimal> i = param.WithCaption(ResourceStrings.GetString2(170995)).FitToBestWidth();
            }

            internal void ConfigureSendingStatusColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, string> param)
            {
                GridColumnBuilder2<TransactionSearchPerDiemDTO, string> i = param.WithCaption(ResourceStrings.GetString2(407664));
            }

            /// <summary>
            /// The value type is decimal? because Balance can be absent on a row, unlike Amount.
            /// </summary>
            internal void ConfigureBalanceColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, decimal?> param)
            {
                GridColumnBuilder2<TransactionSearchPerDiemDTO, decimal?> i = param.WithCaption(ResourceStrings.GetString2(334801)).FitToBestWidth();
            }

            internal void ConfigurePaymentMethodColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, PaymentMethod?> param)
            {
                // Only a caption is set for the nullable PaymentMethod column, so rows without a
                // method depend on the builder's default handling of null.
                param.WithCaption(ResourceStrings.GetString2(171367));
            }

            internal void ConfigureStatusColumn(GridColumnBuilder2<TransactionSearchPerDiemDTO, string> param)
            {
                // Sets the caption and fits the column width to its content.
                GridColumnBuilder2<TransactionSearchPerDiemDTO, string> i = param.WithCaption(ResourceStrings.GetString2(13842)).FitToBestWidth();
            }
            /// <summary>
            /// True when the row's Type string equals the name of the enum's default value, which
            /// is the member with numeric value zero. If the enum has no member with value zero,
            /// Enum.GetName returns null, and the check is then true only for rows whose Type is
            /// null.
            /// </summary>
            internal bool IsPerDiemType(TransactionSearchPerDiemDTO t)
            {
                return t.Type == Enum.GetName(typeof(BillingTransactionTypePerDiem), default(BillingTransactionTypePerDiem));
            }
        }
    }
}
