using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm : ScannerForm
    {
        /// <summary>
        /// Builds the charge grid for posting insurance payments. Only six amount columns are set
        /// up for editing: Deductible, CoIns, CoPay, OtherPatientResponsabilityAmount, Adjustment
        /// and Payment. Every other column is added with no change handler or validator.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<PaymentInsuranceChargesDTO> configurationGridView)
        {
            // Columns are added in the order of this chain, from Id through Balance. When moving
            // or inserting a column, keep the editable amounts together between InsRemarks and
            // Balance. The patient-share amounts (Deductible, CoIns, CoPay,
            // OtherPatientResponsabilityAmount) are checked by ValidateAmount. Adjustment and
            // Payment are checked by ValidateChargeValue instead, so moving a field between these
            // groups changes which rule rejects its input. All six editable columns raise
            // OnCellValueChanged, so each edit goes through one handler. A new editable amount
            // needs both the handler and a validator passed in the same way, or it will skip that
            // path. The configure callbacks are matched to fields only by their position in this
            // list, not by their names.
            configurationGridView
                .AddTextColumn<int>(
                    t => t.Id,
                    ConfigureChargeIdentifierColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(
                    t => t.Position,
                    ConfigureChargeCountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.ChargeTypeFormat,
                    ConfigureChargeCodeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.Description,
                    ConfigureChargeDescriptionColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.CptCode,
                    ConfigureChargeNoteColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<int>(
                    t => t.NumberOfUnits,
                    ConfigureChargeSequenceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(
                    t => t.Billed,
                    ConfigureChargeAmountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.InsAdjusted,
                    ConfigureChargeProcedureColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<string>(
                    t => t.InsRemarks,
                    ConfigureChargeModifierColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(
                    t => t.Deductible,
                    ConfigureChargeAllowedColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddFormattedTextColumn<decimal>(
                    t => t.CoIns,
                    ConfigureChargeCoveredColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddFormattedTextColumn<decimal>(
                    t => t.CoPay,
                    ConfigureChargePatientShareColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddFormattedTextColumn<decimal>(
                    t => t.OtherPatientResponsabilityAmount,
                    ConfigureAmountColumn,
                    OnCellValueChanged,
                    ValidateAmount,
                    null)
                .AddTextColumn<decimal>(
                    t => t.Adjusted,
                    ConfigureCurrencyColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(
                    t => t.Adjustment,
                    ConfigureDescriptionColumn2,
                    OnCellValueChanged,
                    ValidateChargeValue,
                    null)
                .AddTextColumn<decimal>(
                    t => t.TotalPaid,
                    ConfigureTotalColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn<decimal>(
                    t => t.OtherPayment,
                    ConfigureBalanceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn<decimal>(
                    t => t.Payment,
                    ConfigureCodeColumn,
                    OnCellValueChanged,
                    ValidateChargeValue,
                    null)
                .AddTextColumn<decimal>(
                    t => t.Balance,
                    ConfigureMoneyColumn,
                    null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
