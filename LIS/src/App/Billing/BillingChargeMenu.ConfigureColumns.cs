/*
 * Builds the column layout of a charges grid whose rows are ChargeClientPatientDTO objects, using
 * one fluent chain on the supplied builder. Each column is bound to a DTO property through a
 * lambda, and most take a shared configuration delegate from DelegateCache.Instance. Price and
 * NumberOfUnits are the only editable cells: their edits go to OnPriceCellChanged and
 * OnQuantityCellChanged, and both are checked by ValidateFieldValue. Modifier is a checked combo
 * that lists this.modifiers, as read at the time of the call, by Code, and hands the selection to
 * ApplyModifierSelection.
 */
namespace App.Billing
{
    using DevExpress.Data;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

    internal partial class BillingChargeMenu
    {
        /// <summary>
        /// Adds the charge columns to the grid.
        /// </summary>
        /// <param name="builder">The column builder of the charges grid</param>
        private void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder)
        {
            // Each call returns the builder, so the links run in one chain and the summary
            // attaches to the Amount column added just before it. The sum summary totals Amount
            // over the grid rows and is captioned by resource string 340214. Status is the only
            // column added without a configuration delegate. All plain text columns pass the same
            // trailing arguments.
            builder
                .AddTextColumn(dto => dto.Id, DelegateCache.Instance.ConfigureChargeIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.position, DelegateCache.Instance.ConfigureChargeSortOrderColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.ChargeTypeFormat, DelegateCache.Instance.ConfigureChargeNameColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Charge, DelegateCache.Instance.ConfigureChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.CptCode, DelegateCache.Instance.ConfigureChargeDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddCheckedComboColumn<ModifierDTO, string>(dto => dto.Modifier, x => x.Code, x => x.Code, this.modifiers, null, this.ApplyModifierSelection, null, null)
                .AddTextColumn(dto => dto.Pos, DelegateCache.Instance.ConfigureChargeTitleColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(dto => dto.Price, DelegateCache.Instance.ConfigureChargePriceColumn, this.OnPriceCellChanged, this.ValidateFieldValue, null)
                .AddMaskedTextColumn(dto => dto.NumberOfUnits, DelegateCache.Instance.ConfigureChargeOrderColumn, this.OnQuantityCellChanged, this.ValidateFieldValue, null)
                .AddTextColumn(dto => dto.Amount, DelegateCache.Instance.ConfigureChargeAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary(dto => dto.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(340214), null)
                .AddTextColumn(dto => dto.OrderNumber, DelegateCache.Instance.ConfigureChargeHiddenColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.ChargeType, DelegateCache.Instance.ConfigureChargeTypeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.Status, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.PriceRuleId, DelegateCache.Instance.ConfigureChargeOptionalIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(dto => dto.ChargeStatus, DelegateCache.Instance.ConfigureChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
