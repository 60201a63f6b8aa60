using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        /// <summary>
        /// Declares every column of the per-charge insurance breakdown grid in one place. The
        /// method is static and works only through the builder it is given, so it holds no form
        /// state and can run before any data is bound.
        /// </summary>
        private static void ConfigureColumns(GridColumnBuilder5<PaymentInsuranceChargesDTO> builder)
        {
            // Each call differs only in the bound property, its type argument and the configure
            // callback. The trailing arguments are the same defaults on every line, so a column
            // added here should copy them unless it needs different behaviour. The type argument
            // must match the property's type. InsAdjusted and InsRemarks are strings, not
            // decimals, so they get text configurators rather than money ones.
            builder.AddTextColumn<int>(x => x.Id, BuildIntColumnDefault, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(x => x.Position, ConfigureHiddenIntColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ChargeTypeFormat, ConfigureReadOnlyTextColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Description, ConfigureTextColumnCode, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.CptCode, ConfigureTextColumnNotes, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(x => x.NumberOfUnits, ConfigureIntColumnLocked, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Billed, ConfigureMoneyColumnRight, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.InsAdjusted, ConfigureTextColumnRightAligned, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.InsRemarks, ConfigureTextColumnRightHidden, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Deductible, ReadDecimalTotal, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.CoIns, ReadDecimalBalance, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.CoPay, ReadDecimalFee, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.OtherPatientResponsabilityAmount, ReadDecimalAllowance, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Adjusted, ConfigureMoneyTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Adjustment, ReadDecimalPayment, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.TotalPaid, ConfigureMoneyCellStyle, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.OtherPayment, ConfigureMoneyFeeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Payment, ReadDecimalPatientShare, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Balance, ConfigureMoneyTotalCell, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
