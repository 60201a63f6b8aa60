/*
 * Builds the grid layout for invoice charge rows of ChargeClientPatientDTO by chaining column
 * calls on one builder. Each call pairs a row property with a configuration delegate taken from
 * Instance. Columns are added in the order of the chain, and the Amount column also gets a summary
 * that adds up its values.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceChargeLoader
    {
        private sealed partial class DelegateCache
        {
            /// <summary>
            /// The builder passed in collects every column as a side effect, and nothing is
            /// returned, so the caller reads the resulting layout from that same builder
            /// afterwards.
            /// </summary>
            internal void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder)
            {
                // Status is the only column added with a null configuration delegate. Price is the
                // only one added through AddFormattedTextColumn, which takes a shorter argument
                // list. The Amount summary formats its total with {0:c}, so a total of 1234.5
                // shows as a currency string in the current culture, for example $1,234.50 under
                // en-US.
                builder
                    .AddTextColumn<int>(x => x.Id, Instance.ConfigureUnboundColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(x => x.position, Instance.SortColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ChargeTypeFormat, Instance.ConfigureDescriptionColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Charge, Instance.ConfigureSizedColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.CptCode, Instance.ConfigureCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Modifier, Instance.ConfigureNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Pos, Instance.ConfigureTypeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddFormattedTextColumn<decimal>(x => x.Price, Instance.ConfigureAmountColumn, null, null, null)
                    .AddTextColumn<int>(x => x.NumberOfUnits, Instance.ConfigureIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Amount, Instance.ConfigureAmountFormat, null, null, null, null, false, Priority2.None, null, false)
                    .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, "{0:c}", null)
                    .AddTextColumn<string>(x => x.OrderNumber, Instance.ConfigureReadOnlyColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingCharge>(x => x.ChargeType, Instance.ConfigureChargeTypeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int?>(x => x.PriceRuleId, Instance.ConfigureNullableIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, Instance.ConfigureStatusColumn2, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
