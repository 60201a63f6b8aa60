/*
 * Registers the grid columns for insurance-payment charge rows of type PaymentInsuranceChargesDTO
 * on a GridColumnBuilder5, as one fluent chain in which each call returns the builder for the next
 * call. Thirteen properties, among them Id, Description, Billed, TotalPaid and Balance, are added
 * as text columns that get no change handler or validator here. Six decimal amounts are added as
 * formatted columns that share the form's OnCellValueChanged handler and each take one of two
 * validators. The chain keeps no state of its own, and the setup for each column comes from a
 * delegate on the shared DelegateCache.Instance.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Returns nothing, so its only effect is on the builder the caller passes in. That builder
        /// must not be null, because the first AddTextColumn call is made on it directly.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<PaymentInsuranceChargesDTO> configurationGridView)
        {
            // Every AddTextColumn call passes the same fixed trailing arguments (four nulls,
            // false, Priority2.None, null, false), so these columns differ only in their property
            // and configuration delegate. Deductible, CoIns, CoPay and
            // OtherPatientResponsabilityAmount are checked with ValidateAmount, while Adjustment
            // and Payment use ValidateChargeValue. All six report edits through
            // OnCellValueChanged, so a new editable amount column follows the same pattern by
            // passing that handler and one of these validators. Adjusted, TotalPaid, OtherPayment
            // and Balance are also decimals but are added as plain text columns placed between the
            // editable ones.
            configurationGridView
                .AddTextColumn<int>(
                    t => t.Id,
                    DelegateCache.Instance.ConfigureChargeIdentifierColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(
                    t => t.Position,
                    DelegateCache.Instance.ConfigureChargeCountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.ChargeTypeFormat,
                    DelegateCache.Instance.ConfigureChargeCodeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.Description,
                    DelegateCache.Instance.ConfigureChargeDescriptionColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.CptCode,
                    DelegateCache.Instance.ConfigureChargeNoteColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(
                    t => t.NumberOfUnits,
                    DelegateCache.Instance.ConfigureChargeSequenceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(
                    t => t.Billed,
                    DelegateCache.Instance.ConfigureChargeAmountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.InsAdjusted,
                    DelegateCache.Instance.ConfigureChargeProcedureColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.InsRemarks,
                    DelegateCache.Instance.ConfigureChargeModifierColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(
                    t => t.Deductible,
                    DelegateCache.Instance.ConfigureChargeAllowedColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddFormattedTextColumn<decimal>(
                    t => t.CoIns,
                    DelegateCache.Instance.ConfigureChargeCoveredColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddFormattedTextColumn<decimal>(
                    t => t.CoPay,
                    DelegateCache.Instance.ConfigureChargePatientShareColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddFormattedTextColumn<decimal>(
                    t => t.OtherPatientResponsabilityAmount,
                    DelegateCache.Instance.ConfigureAmountColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddTextColumn<decimal>(
                    t => t.Adjusted,
                    DelegateCache.Instance.ConfigureCurrencyColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(
                    t => t.Adjustment,
                    DelegateCache.Instance.ConfigureDescriptionColumn2,
                    OnCellValueChanged,
                    ValidateChargeValue,
                    null)
                .AddTextColumn<decimal>(
                    t => t.TotalPaid,
                    DelegateCache.Instance.ConfigureTotalColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(
                    t => t.OtherPayment,
                    DelegateCache.Instance.ConfigureBalanceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(
                    t => t.Payment,
                    DelegateCache.Instance.ConfigureCodeColumn,
                    OnCellValueChanged,
                    ValidateChargeValue,
                    null)
                .AddTextColumn<decimal>(
                    t => t.Balance,
                    DelegateCache.Instance.ConfigureMoneyColumn,
                    null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
