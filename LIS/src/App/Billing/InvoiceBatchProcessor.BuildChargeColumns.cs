/*
 * Sets up the charge grid for InvoiceBatchProcessor by adding one column per
 * ChargeClientPatientDTO property through a fluent GridColumnBuilder5. Most columns are text
 * columns whose setup is handed to shared callbacks on DelegateCache.Instance. The modifier, price
 * and unit columns also connect editing callbacks that live elsewhere in this partial class. A sum
 * summary is attached to Amount.
 */
using DevExpress.Data;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceBatchProcessor : ScannerForm
    {
        /// <summary>
        /// Works only through the builder it is given, chaining each call on the value the previous
        /// call returns. Nothing is stored on the form here.
        /// </summary>
        private void BuildChargeColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder)
        {
            // Each text column passes a property selector, an optional setup delegate and the same
            // trailing defaults. Modifier takes its items from the modifiers collection, uses Code
            // as both value and display text, and passes checked items to ApplyModifiers. Price
            // edits go to OnQuantityChanged. NumberOfUnits is masked, goes to OnPriceChanged and
            // is checked by ValidateChargeValue. Status is the only column without a setup
            // delegate.
            builder
                .AddTextColumn<int>(x => x.Id, DelegateCache.Instance.BuildChargeIdColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(x => x.position, DelegateCache.Instance.SortChargeIdDescending, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ChargeTypeFormat, DelegateCache.Instance.PrepareChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Charge, DelegateCache.Instance.ConfigureChargeDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.CptCode, DelegateCache.Instance.PrepareChargeNoteColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddCheckedComboColumn<ModifierDTO, string>(x => x.Modifier, m => m.Code, m => m.Code, modifiers, null, ApplyModifiers, null, null)
                .AddTextColumn<string>(x => x.Pos, DelegateCache.Instance.InitChargeDateColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(x => x.Price, DelegateCache.Instance.FormatChargeAmountColumn, OnQuantityChanged, null, null)
                .AddMaskedTextColumn<int>(x => x.NumberOfUnits, DelegateCache.Instance.PrepareChargeQuantityColumn, OnPriceChanged, ValidateChargeValue, null)
                .AddTextColumn<decimal>(x => x.Amount, DelegateCache.Instance.AlignChargeAmountColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum, ResourceStrings.GetString2(340214), null)
                .AddTextColumn<string>(x => x.OrderNumber, DelegateCache.Instance.PrepareChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingCharge>(x => x.ChargeType, DelegateCache.Instance.BuildChargeCategory, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int?>(x => x.PriceRuleId, DelegateCache.Instance.PrepareOptionalChargeColumn, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, DelegateCache.Instance.BuildChargeStatusList, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
