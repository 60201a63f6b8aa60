/*
 * Defines the payment grid's columns for the form, one per field of PaymentClientDTO, by chaining
 * calls on a GridColumnBuilder5. Five plain text columns come first, then twelve decimal columns,
 * then sum footers on ten of those decimal columns. Only the Payment, Adjustment and Credit
 * columns get a change handler and a validator, so these three are the only cells that react to
 * user edits.
 */
using System;
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentEntryForm : ScannerForm
    {
        /// <summary>
        /// Takes the builder and returns nothing, so the columns exist only through what each
        /// builder call records on the grid; each call's configure method is passed as a delegate,
        /// and its name need not match the field it styles, as with Billed and
        /// ConfigurePaymentColumn.
        /// </summary>
        private void BuildPaymentColumns(GridColumnBuilder5<PaymentClientDTO> gridView)
        {
            // Each summary sums its column and formats it with "₱{0:n2}", so a total of 1234.5
            // shows as ₱1,234.50 under a culture that groups with commas; AvailableCredit and
            // HiddenCredit get no summary, so they have no footer total.
            gridView
                .AddTextColumn<int>(c => c.Id, ConfigureIdColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(c => c.ClientId, ConfigureHiddenColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(c => c.Code, ConfigureReferenceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<DateTime>(c => c.InvoiceDate, ConfigureDateColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(c => c.ClientName, ConfigureDescriptionColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(c => c.Billed, ConfigurePaymentColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.TotalPayment, ConfigureAdjustmentColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.AppliedPayment, ConfigureCreditColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.Payment, ConfigureBalanceColumn,
                    OnGridCellValueChanged, ValidateNegativeAmount, null)
                .AddFormattedTextColumn<decimal>(c => c.Adjusted, ConfigureDefaultDecimalColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.Adjustment, ConfigureTotalColumn,
                    OnGridPaidAmountChanged, ValidateAmountRange, null)
                .AddFormattedTextColumn<decimal>(c => c.AppliedCredit, ConfigureFeeColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.AvailableCredit, ConfigureTaxColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.HiddenCredit, ConfigureReadOnlyDecimalColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.Credit, ConfigureDiscountColumn,
                    OnAllocationCellValueChanged, ValidateAllocation, null)
                .AddFormattedTextColumn<decimal>(c => c.Overpay, ConfigureRoundingColumn, null, null, null)
                .AddFormattedTextColumn<decimal>(c => c.NetBalance, ConfigureCreditLimitColumn, null, null, null)
                .AddColumnSummary<decimal>(c => c.Billed, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.TotalPayment, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.AppliedPayment, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.Payment, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.Adjusted, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.Adjustment, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.AppliedCredit, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.Credit, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.Overpay, SummaryItemType.Sum, "₱{0:n2}", null)
                .AddColumnSummary<decimal>(c => c.NetBalance, SummaryItemType.Sum, "₱{0:n2}", null);
        }
    }
}
