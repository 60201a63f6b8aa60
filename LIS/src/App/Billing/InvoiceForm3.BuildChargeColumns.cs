/*
 * Defines the charge grid's columns for ChargeClientPatientDTO rows by chaining calls on a
 * GridColumnBuilder5. Each column binds one DTO property through a lambda and, for all columns but
 * Status, a configuration delegate taken from the shared Instance. A footer is switched on partway
 * through the chain, and a Sum summary over Amount is attached right after it.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceForm3 : ScannerForm
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// Works only through the builder the caller passes in and returns nothing, so the
            /// caller must keep that builder to use the columns it ends up holding.
            /// </summary>
            internal void BuildColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder)
            {
                // Columns are added in the order the chain lists them, and every text column
                // passes the same trailing defaults (nulls, false, Priority2.None). EnableFooter
                // comes before AddColumnSummary so the Amount total has a footer to appear in.
                // Status is the only column that passes null instead of a delegate.
                builder
                    .AddTextColumn<int>(x => x.Id, Instance.ConfigureIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(x => x.position, Instance.SortIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ChargeTypeFormat, Instance.ReadChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Charge, Instance.ConfigureCodeColumnMaxLength, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.CptCode, Instance.ReadNoteColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Modifier, Instance.HideNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Pos, Instance.ReadDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddFormattedTextColumn<decimal>(x => x.Price, Instance.ReadPriceColumn, null, null, null)
                    .AddTextColumn<int>(x => x.NumberOfUnits, Instance.ReadQuantityColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Amount, Instance.FormatAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                    .EnableFooter(ResourceStrings.GetString2(346452))
                    .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(340214), null)
                    .AddTextColumn<string>(x => x.OrderNumber, Instance.ConfigureDisplayColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingCharge>(x => x.ChargeType, Instance.GetChargeTypeFilter, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int?>(x => x.PriceRuleId, Instance.ReadNullableIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, Instance.FilterChargeStatus, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
