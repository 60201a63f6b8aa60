/*
 * Sets up the charge grid of the invoice charge editor by adding one column per
 * ChargeClientPatientDTO property through a fluent column builder. Most columns are plain text
 * columns, and each takes its per-column delegate from the shared DelegateCache instance. Only the
 * modifier, price and quantity columns get handlers from this form, so user edits reach the form's
 * logic through those three columns. The Amount column also carries a sum summary.
 */
using System.Linq;

using DevExpress.Data;
using DevExpress.XtraGrid.Views.Grid;

using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        /// <summary>
        /// Takes the builder for the form's grid view and returns nothing. Every step is a call on
        /// that builder.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> view)
        {
            // The local only shortens the chain, since v and view refer to the same builder.
            GridColumnBuilder5<ChargeClientPatientDTO> v = view;
            // Each Add call returns a builder, so the next column chains onto it. For the modifier
            // column, the Code is both the stored value and the shown text, the choices come from
            // the form's modifiers collection, and ApplyModifiers is the callback. Price and
            // NumberOfUnits both use ValidateCellValue, but each has its own change handler.
            // Status is the only text column given no cached delegate.
            v.AddTextColumn<int>(x => x.Id, DelegateCache.Instance.ReadChargeIdColumn, null, null, null, null, false,
                    Priority2.None, null, false)
                .AddTextColumn<int>(x => x.position, DelegateCache.Instance.SortChargeIdColumnAscending, null, null,
                    null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.ChargeTypeFormat, DelegateCache.Instance.HideChargeNameColumn, null,
                    null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Charge, DelegateCache.Instance.FormatChargeNameColumn, null, null,
                    null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.CptCode, DelegateCache.Instance.HideChargeDescriptionColumn, null,
                    null, null, null, false, Priority2.None, null, false)
                .AddCheckedComboColumn<ModifierDTO, string>(x => x.Modifier, m => m.Code, m => m.Code,
                    modifiers, null, ApplyModifiers, null, null)
                .AddTextColumn<string>(x => x.Pos, DelegateCache.Instance.BindChargeDescriptionColumn, null, null,
                    null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(x => x.Price, DelegateCache.Instance.FormatChargePriceColumn,
                    OnPriceChanged, ValidateCellValue, null)
                .AddMaskedTextColumn<int>(x => x.NumberOfUnits, DelegateCache.Instance.BindChargeQuantityColumn,
                    OnQuantityChanged, ValidateCellValue, null)
                .AddTextColumn<decimal>(x => x.Amount, DelegateCache.Instance.AlignChargeAmountColumn, null, null,
                    null, null, false, Priority2.None, null, false)
                .AddColumnSummary<decimal>(x => x.Amount, SummaryItemType.Sum,
                    ResourceStrings.GetString2(340214), null)
                .AddTextColumn<string>(x => x.OrderNumber, DelegateCache.Instance.BindChargeCodeColumn, null, null,
                    null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingCharge>(x => x.ChargeType, DelegateCache.Instance.ReadChargeTypeColumn, null,
                    null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(x => x.Status, null, null, null, null, null, false, Priority2.None, null,
                    false)
                .AddTextColumn<int?>(x => x.PriceRuleId, DelegateCache.Instance.ReadChargeGroupColumn, null, null,
                    null, null, false, Priority2.None, null, false)
                .AddTextColumn<BillingChargeStatus>(x => x.ChargeStatus, DelegateCache.Instance.ReadChargeStatusColumn,
                    null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
