/*
 * Builds the payment-posting grid by running one fluent chain on a GridColumnBuilder5 of
 * PaymentPatientDTO rows. Identifier, name and date properties become plain text columns, and
 * money properties become formatted columns. Footer sums are added last. Each column pairs a DTO
 * property with a form method used as its filter or sort callback, and only the Payment,
 * Adjustment and Credit columns also receive a change handler and a validator.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing;

internal partial class PaymentPostingForm : ScannerForm
{
    /// <summary>
    /// The builder comes from the caller, and this method only adds columns and summaries to it
    /// without returning anything.
    /// </summary>
    private void ConfigurePaymentColumns(GridColumnBuilder5<PaymentPatientDTO> builder)
    {
        // Columns with null in the handler and validator slots get no edit callbacks. Ten money
        // columns get SummaryItemType.Sum totals, all using the same resource string.
        // AvailableCredit and HiddenCredit are formatted columns with no summary, so no footer
        // total appears for them.
        builder
            .AddTextColumn(x => x.Id, ApplyIdFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(x => x.PatientId, ApplyLinkedIdFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(x => x.Code, ApplyReferenceFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(x => x.InvoiceDate, ApplyDateFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(x => x.LastName, ApplyCodeFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(x => x.FirstName, ApplyNoteFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn(x => x.BirthDate, ApplyOptionalDateFilter, null, null, null, null, false, Priority2.None, null, false)
            .AddFormattedTextColumn(x => x.Billed, ApplyPaymentFilter, null, null, null)
            .AddFormattedTextColumn(x => x.TotalPayment, ApplyAdjustmentFilter, null, null, null)
            .AddFormattedTextColumn(x => x.AppliedPayment, ApplyCreditFilter, null, null, null)
            .AddFormattedTextColumn(x => x.Payment, ApplyBalanceFilter, OnAmountCellChanged, ValidateNegativeAmount, null)
            .AddFormattedTextColumn(x => x.Adjusted, ApplyTotalSort, null, null, null)
            .AddFormattedTextColumn(x => x.Adjustment, ApplyDiscountSort, OnBalanceCellChanged, ValidateAmountAgainstBalance, null)
            .AddFormattedTextColumn(x => x.AppliedCredit, ApplyWriteOffFilter, null, null, null)
            .AddFormattedTextColumn(x => x.AvailableCredit, ApplyRefundFilter, null, null, null)
            .AddFormattedTextColumn(x => x.HiddenCredit, ApplyDepositOrder, null, null, null)
            .AddFormattedTextColumn(x => x.Credit, ApplyTaxOrder, OnCellValueChanged, ValidateCellValue, null)
            .AddFormattedTextColumn(x => x.Overpay, ApplyFeeSort, null, null, null)
            .AddFormattedTextColumn(x => x.Balance, ApplyCreditSort, null, null, null)
            .AddColumnSummary(x => x.Billed, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.TotalPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.AppliedPayment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.Payment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.Adjusted, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.Adjustment, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.AppliedCredit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.Credit, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.Overpay, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null)
            .AddColumnSummary(x => x.Balance, SummaryItemType.Sum, ResourceStrings.GetString2(337593), null);
    }
}
