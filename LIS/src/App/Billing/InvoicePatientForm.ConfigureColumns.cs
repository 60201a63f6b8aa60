/*
 * Lays out the grid for patient charge rows by chaining column registrations on a fluent builder,
 * one column per charge property, most paired with a configuration callback from Instance. The
 * order of the chain sets the column order. A footer carries the summed total of the line amounts,
 * using the DevExpress summary type.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing {
    internal partial class InvoicePatientForm : ScannerForm {
        private sealed partial class DelegateCache {
            /// <summary>
            /// The method keeps no state of its own and works only through the builder it is given
            /// and the callbacks it reads from Instance.
            /// </summary>
            internal void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder) {
                // Each call returns a builder that the next call chains on. The footer is enabled
                // just before the Amount summary is added, and that summary uses
                // SummaryItemType.Sum: rows with amounts 10 and 25.50 give a footer total of
                // 35.50. Status is the only column given no configuration callback. Price is the
                // only column added through the formatted-text variant.
                builder
                    .AddTextColumn<int>(charge => charge.Id, Instance.ConfigureIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(charge => charge.position, Instance.ConfigureSortedIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(charge => charge.ChargeTypeFormat, Instance.ConfigureNameColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(charge => charge.Charge, Instance.ConfigureNameColumnWidth, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(charge => charge.CptCode, Instance.ConfigureCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(charge => charge.Modifier, Instance.ConfigureDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(charge => charge.Pos, Instance.ConfigureNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddFormattedTextColumn<decimal>(charge => charge.Price, Instance.ConfigureAmountColumn, null, null, null)
                    .AddTextColumn<int>(charge => charge.NumberOfUnits, Instance.ConfigureQuantityColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(charge => charge.Amount, Instance.ConfigureTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .EnableFooter(ResourceStrings.GetString2(346452))
                    .AddColumnSummary<decimal>(charge => charge.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(340214), null)
                    .AddTextColumn<string>(charge => charge.OrderNumber, Instance.ConfigureRemarksColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingCharge>(charge => charge.ChargeType, Instance.ConfigureChargeTypeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(charge => charge.Status, null, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int?>(charge => charge.PriceRuleId, Instance.ConfigureOrderIdColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<BillingChargeStatus>(charge => charge.ChargeStatus, Instance.ConfigureChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
            }
        }
    }
}
