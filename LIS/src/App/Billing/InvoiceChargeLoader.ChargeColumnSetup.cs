using DevExpress.Data;
using DevExpress.Utils;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader
    {
        // Column setup of the charge grid (InvoiceChargeLoader.ConfigureColumns.cs), written like its line-for-line
        // twin InvoiceForm3's charge columns (InvoiceForm3.ChargeColumnsAndFilters.cs).
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Only the Processed status counts as system billing (as in InvoiceInsuranceForm's
            /// DelegateCache).
            /// </summary>
            internal bool IsBillingModeSystem(InvoiceClientPatientDTO invoice)
            {
                return invoice.BillingMode == MIVITIX.Core.Shared.Enums.BillingSystemStatus.Processed;
            }

            internal void ConfigureUnboundColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(82514)).WithVisible(false).HideFromCustomization();
            }

            internal void SortColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(175591)).WithVisible(false).WithSortOrder(ColumnSortOrder.Ascending);
            }

            internal void ConfigureDescriptionColumn2(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(350069));
            }

            internal void ConfigureSizedColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(105570)).WithFixedWidth().WithWidth(150);
            }

            internal void ConfigureCodeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(32972));
            }

            internal void ConfigureNameColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(344888));
            }

            internal void ConfigureTypeColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(408620));
            }

            internal void ConfigureAmountColumn(GridColumnBuilder2<ChargeClientPatientDTO, decimal> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(283215));
            }

            internal void ConfigureIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(408687));
            }

            internal void ConfigureAmountFormat(GridColumnBuilder2<ChargeClientPatientDTO, decimal> builder)
            {
                // The header is right-aligned and values use a numeric format string, so amounts
                // line up with the cell text.
                builder.WithHeaderAlignment(HorzAlignment.Far).WithFormat(FormatType.Numeric, ResourceStrings.GetString2(340957));
            }

            internal void ConfigureReadOnlyColumn(GridColumnBuilder2<ChargeClientPatientDTO, string> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(151298)).WithVisible(false);
            }

            internal void ConfigureChargeTypeColumn(GridColumnBuilder2<ChargeClientPatientDTO, BillingCharge> builder)
            {
                builder.WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureNullableIdColumn(GridColumnBuilder2<ChargeClientPatientDTO, int?> builder)
            {
                builder.WithCaption(ResourceStrings.GetString2(323712)).WithVisible(false).HideFromCustomization();
            }

            internal void ConfigureStatusColumn2(GridColumnBuilder2<ChargeClientPatientDTO, BillingChargeStatus> builder)
            {
                builder.WithVisible(false).HideFromCustomization();
            }
        }
    }
}
