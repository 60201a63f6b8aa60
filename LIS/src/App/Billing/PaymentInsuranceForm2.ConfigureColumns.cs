/*
 * Registers the grid columns for PaymentInsuranceChargesDTO rows by chaining nineteen
 * AddTextColumn calls on the builder passed in. Each column pairs a property selector with a
 * configuration delegate read from DelegateCache.Instance. Three columns are typed int, five
 * string and eleven decimal.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

namespace App.Billing
{
    internal partial class PaymentInsuranceForm2
    {
        /// <summary>
        /// Static, so it touches no form state and works only through the builder it is given. Each
        /// AddTextColumn call returns an object that takes the next call, which is what lets the
        /// chain run to Balance.
        /// </summary>
        private static void ConfigureColumns(GridColumnBuilder5<PaymentInsuranceChargesDTO> builder)
        {
            // Every call passes the same trailing arguments (four nulls, false, Priority2.None,
            // null, false). Only the type argument, the selector and the delegate differ. The type
            // argument has to fit what the selector returns, which is why InsAdjusted and
            // InsRemarks are string columns while the other amounts are decimal. Delegates are
            // matched to properties call by call, and their names do not always echo the property
            // (Description gets ConfigureTextColumnCode). When changing a column, go by the
            // delegate passed.
            builder.AddTextColumn<int>(x => x.Id, DelegateCache.Instance.BuildIntColumnDefault, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(x => x.Position, DelegateCache.Instance.ConfigureHiddenIntColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.ChargeTypeFormat, DelegateCache.Instance.ConfigureReadOnlyTextColumn2, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.Description, DelegateCache.Instance.ConfigureTextColumnCode, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.CptCode, DelegateCache.Instance.ConfigureTextColumnNotes, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<int>(x => x.NumberOfUnits, DelegateCache.Instance.ConfigureIntColumnLocked, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Billed, DelegateCache.Instance.ConfigureMoneyColumnRight, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.InsAdjusted, DelegateCache.Instance.ConfigureTextColumnRightAligned, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<string>(x => x.InsRemarks, DelegateCache.Instance.ConfigureTextColumnRightHidden, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Deductible, DelegateCache.Instance.ReadDecimalTotal, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.CoIns, DelegateCache.Instance.ReadDecimalBalance, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.CoPay, DelegateCache.Instance.ReadDecimalFee, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.OtherPatientResponsabilityAmount, DelegateCache.Instance.ReadDecimalAllowance, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Adjusted, DelegateCache.Instance.ConfigureMoneyTotalColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Adjustment, DelegateCache.Instance.ReadDecimalPayment, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.TotalPaid, DelegateCache.Instance.ConfigureMoneyCellStyle, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.OtherPayment, DelegateCache.Instance.ConfigureMoneyFeeColumn, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Payment, DelegateCache.Instance.ReadDecimalPatientShare, null, null, null, null, false, Priority2.None, null, false)
                    .AddTextColumn<decimal>(x => x.Balance, DelegateCache.Instance.ConfigureMoneyTotalCell, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
