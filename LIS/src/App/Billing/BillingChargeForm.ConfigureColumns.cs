/*
 * Sets up the columns of a grid whose rows are ChargeClientPatientDTO charges, using a fluent
 * column builder passed in by the caller. Most columns get their setup from a shared DelegateCache
 * instance. The Price and NumberOfUnits columns take extra handlers that this form supplies, and
 * the Amount column also gets a sum summary.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class BillingChargeForm : ScannerForm
    {
        /// <summary>
        /// Returns nothing. It only adds columns to the mapper it is given, so the caller must
        /// create the mapper and keep it.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> mapper)
        {
            // Each call returns the builder, so all columns land on the same mapper in this order.
            // The Modifier column lists the form's modifiers field and uses each ModifierDTO's
            // Code as both value and display text, with ApplyModifiers as its handler. Price
            // passes RecalculateAmountFromQuantity; NumberOfUnits passes
            // RecalculateQuantityFromAmount and ValidateCharge. The Amount summary is a Sum whose
            // label comes from resource 340214. Status is the only column given no configure
            // delegate.
            mapper
            .AddTextColumn<int>(x => x.Id, DelegateCache.Instance.ConfigureChargeIdColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<int>(x => x.position, DelegateCache.Instance.ConfigureChargeIdSortedColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<string>(x => x.ChargeTypeFormat, DelegateCache.Instance.ConfigureChargeReadOnlyColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<string>(x => x.Charge, DelegateCache.Instance.ConfigureChargeDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<string>(x => x.CptCode, DelegateCache.Instance.ConfigureChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddCheckedComboColumn<ModifierDTO, string>(x => x.Modifier, m => m.Code, m => m.Code, modifiers, null, ApplyModifiers, null, null)
            .AddTextColumn<string>(x => x.Pos, DelegateCache.Instance.CreateChargeNoteColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddFormattedTextColumn<decimal>(x => x.Price, DelegateCache.Instance.ConfigureChargePriceColumn, RecalculateAmountFromQuantity, null, null)
            .AddMaskedTextColumn<int>(x => x.NumberOfUnits, DelegateCache.Instance.ConfigureChargeGroupColumn, RecalculateQuantityFromAmount, ValidateCharge, null)
            .AddTextColumn<decimal>(x => x.Amount, DelegateCache.Instance.ConfigureChargeAmountColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(340214), null)
            .AddTextColumn<string>(x => x.OrderNumber, DelegateCache.Instance.CreateChargeTextColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<BillingCharge>(x => x.ChargeType, DelegateCache.Instance.ConfigureChargeTypeColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<int?>(x => x.PriceRuleId, DelegateCache.Instance.ConfigureChargeNullableColumn, null, null, null, null, false, Priority2.None, null, false)
            .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, DelegateCache.Instance.ConfigureChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false)
            ;
        }
    }
}
