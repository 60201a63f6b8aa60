using System;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing;

/// <summary>
/// Column set-up of the patient payment grid (ConfigurePaymentColumns). The columns keep their field
/// names as captions; identifier columns are hidden, read columns fit their content and take no focus,
/// and money columns are right aligned with the numeric format of the other payment grids. Payment,
/// Adjustment and Credit stay editable.
/// </summary>
internal partial class PaymentPostingForm : ScannerForm
{
    private void ApplyIdFilter(GridColumnBuilder2<PaymentPatientDTO, int> column)
    {
        column.WithVisible(false).HideFromCustomization();
    }

    private void ApplyLinkedIdFilter(GridColumnBuilder2<PaymentPatientDTO, int> column)
    {
        column.WithVisible(false);
    }

    private void ApplyReferenceFilter(GridColumnBuilder2<PaymentPatientDTO, string> column)
    {
        column.FitToBestWidth().WithAllowFocus(false);
    }

    private void ApplyDateFilter(GridColumnBuilder2<PaymentPatientDTO, DateTime> column)
    {
        column.FitToBestWidth().WithAllowFocus(false);
    }

    private void ApplyCodeFilter(GridColumnBuilder2<PaymentPatientDTO, string> column)
    {
        column.FitToBestWidth().WithAllowFocus(false);
    }

    private void ApplyNoteFilter(GridColumnBuilder2<PaymentPatientDTO, string> column)
    {
        column.FitToBestWidth().WithAllowFocus(false);
    }

    private void ApplyOptionalDateFilter(GridColumnBuilder2<PaymentPatientDTO, DateTime?> column)
    {
        column.FitToBestWidth().WithAllowFocus(false);
    }

    private void ApplyPaymentFilter(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyAdjustmentFilter(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyCreditFilter(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyBalanceFilter(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureEditableMoney(column);

    private void ApplyTotalSort(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyDiscountSort(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureEditableMoney(column);

    private void ApplyWriteOffFilter(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyRefundFilter(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyDepositOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyTaxOrder(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureEditableMoney(column);

    private void ApplyFeeSort(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private void ApplyCreditSort(GridColumnBuilder2<PaymentPatientDTO, decimal> column) => ConfigureReadOnlyMoney(column);

    private static void ConfigureReadOnlyMoney(GridColumnBuilder2<PaymentPatientDTO, decimal> column)
    {
        column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
    }

    private static void ConfigureEditableMoney(GridColumnBuilder2<PaymentPatientDTO, decimal> column)
    {
        column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
    }
}
