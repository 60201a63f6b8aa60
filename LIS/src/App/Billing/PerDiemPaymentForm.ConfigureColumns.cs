/*
 * Sets up the grid for per-diem payment rows of PaymentPerDiemDTO. It adds plain text columns for
 * the Id, ClientId, Code, InvoiceDate and ClientName values, and formatted columns for the decimal
 * amounts. Each column gets a sort delegate from DelegateCache. Only the Payment and Adjustment
 * columns are given a change handler and a validator. All seven decimal columns also get a Sum
 * footer.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm : ScannerForm
    {
        /// <summary>
        /// The caller supplies the builder, and this method only adds to it through one chained
        /// expression.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<PaymentPerDiemDTO> columns)
        {
            // OnPaymentCellChanged is wired to Payment and OnCellChangedRecalculate to Adjustment;
            // every other column passes null there. Each summary formats its sum with {0:c}, so a
            // Balance total of 1234.5 would show as "$1,234.50" under en-US culture.
            columns
                .AddTextColumn<int>(p => p.Id, DelegateCache.Instance.OrderByPrimaryKey, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(p => p.ClientId, DelegateCache.Instance.OrderByNumericKey, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(p => p.Code, DelegateCache.Instance.OrderByStringKey, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<System.DateTime>(p => p.InvoiceDate, DelegateCache.Instance.OrderByDateKey, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(p => p.ClientName, DelegateCache.Instance.OrderByNameKey, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(p => p.Billed, DelegateCache.Instance.OrderByAmountKey, null, null, null)
                .AddFormattedTextColumn<decimal>(p => p.TotalPayment, DelegateCache.Instance.OrderByTotalKey, null, null, null)
                .AddFormattedTextColumn<decimal>(p => p.AppliedPayment, DelegateCache.Instance.ThenByAmountKey, null, null, null)
                .AddFormattedTextColumn<decimal>(p => p.Payment, DelegateCache.Instance.ThenByTotalKey, OnPaymentCellChanged, ValidatePaymentAmount, null)
                .AddFormattedTextColumn<decimal>(p => p.Adjusted, DelegateCache.Instance.OrderByBalanceKey, null, null, null)
                .AddFormattedTextColumn<decimal>(p => p.Adjustment, DelegateCache.Instance.ThenByFeeKey, OnCellChangedRecalculate, ValidateAdjustmentAmount, null)
                .AddFormattedTextColumn<decimal>(p => p.Balance, DelegateCache.Instance.OrderByFeeKey, null, null, null)
                .AddColumnSummary<decimal>(p => p.Billed, SummaryItemType.Sum, "{table header}: {0:c}", null)
                .AddColumnSummary<decimal>(p => p.TotalPayment, SummaryItemType.Sum, "{table header}: {0:c}", null)
                .AddColumnSummary<decimal>(p => p.AppliedPayment, SummaryItemType.Sum, "{table header}: {0:c}", null)
                .AddColumnSummary<decimal>(p => p.Payment, SummaryItemType.Sum, "{table header}: {0:c}", null)
                .AddColumnSummary<decimal>(p => p.Adjusted, SummaryItemType.Sum, "{table header}: {0:c}", null)
                .AddColumnSummary<decimal>(p => p.Adjustment, SummaryItemType.Sum, "{table header}: {0:c}", null)
                .AddColumnSummary<decimal>(p => p.Balance, SummaryItemType.Sum, "{table header}: {0:c}", null);
        }
    }
}
