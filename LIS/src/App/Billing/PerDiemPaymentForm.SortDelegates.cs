using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PerDiemPaymentForm : ScannerForm
    {
        /// <summary>
        /// Column set-up of the per diem invoice grid (ConfigureColumns). The columns keep their
        /// field names as captions; identifier columns are hidden, read columns fit their content
        /// and take no focus, and money columns are right aligned with the numeric format of the
        /// other payment grids. Payment and Adjustment stay editable.
        /// </summary>
        private sealed partial class DelegateCache
        {
            internal void OrderByPrimaryKey(GridColumnBuilder2<PaymentPerDiemDTO, int> column)
            {
                column.WithVisible(false).HideFromCustomization();
            }

            internal void OrderByNumericKey(GridColumnBuilder2<PaymentPerDiemDTO, int> column)
            {
                column.WithVisible(false);
            }

            internal void OrderByStringKey(GridColumnBuilder2<PaymentPerDiemDTO, string> column)
            {
                column.FitToBestWidth().WithAllowFocus(false);
            }

            internal void OrderByDateKey(GridColumnBuilder2<PaymentPerDiemDTO, System.DateTime> column)
            {
                column.FitToBestWidth().WithAllowFocus(false);
            }

            internal void OrderByNameKey(GridColumnBuilder2<PaymentPerDiemDTO, string> column)
            {
                column.FitToBestWidth().WithAllowFocus(false);
            }

            internal void OrderByAmountKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureReadOnlyMoney(column);

            internal void OrderByTotalKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureReadOnlyMoney(column);

            internal void ThenByAmountKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureReadOnlyMoney(column);

            internal void ThenByTotalKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureEditableMoney(column);

            internal void OrderByBalanceKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureReadOnlyMoney(column);

            internal void ThenByFeeKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureEditableMoney(column);

            internal void OrderByFeeKey(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column) => ConfigureReadOnlyMoney(column);

            private static void ConfigureReadOnlyMoney(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column)
            {
                column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithAllowFocus(false).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            private static void ConfigureEditableMoney(GridColumnBuilder2<PaymentPerDiemDTO, decimal> column)
            {
                column.WithHeaderAlignment(DevExpress.Utils.HorzAlignment.Far).WithFormat(DevExpress.Utils.FormatType.Numeric, ResourceStrings.GetString2(340957));
            }
        }
    }
}
