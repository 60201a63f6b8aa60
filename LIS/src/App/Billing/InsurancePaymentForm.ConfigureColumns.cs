/*
 * Sets up the charge grid of the insurance payment form, one column per property of
 * PaymentInsuranceChargesDTO, by chaining calls on a GridColumnBuilder5 that the caller supplies.
 * Each column pairs a property selector with an entry from PredicateCache.Instance. Five columns
 * (Deductible, CoIns, CoPay, Adjustment and Payment) go through AddFormattedTextColumn with
 * OnInvoiceCellChanged, so their edits reach the form's change handler. Adjustment and Payment
 * also pass ValidateGridCell. The other thirteen columns go through AddTextColumn with no
 * handlers.
 */
namespace App.Billing
{
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DevExpress.XtraLayout;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;

    internal partial class InsurancePaymentForm : ScannerForm
    {
        /// <summary>
        /// Only adds columns to the given builder; creating the builder and attaching it to a grid
        /// happen outside this method.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<PaymentInsuranceChargesDTO> builder)
        {
            // Every AddTextColumn call passes the same trailing arguments (four nulls, false,
            // Priority2.None, null, false), so the columns differ only in property and
            // PredicateCache entry. To make a column react to edits, move it to
            // AddFormattedTextColumn with OnInvoiceCellChanged, as is done for Deductible through
            // Payment.
            builder.AddTextColumn(x => x.Id, PredicateCache.Instance.ConfigureChargeCount, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Position, PredicateCache.Instance.ConfigureChargePosition, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ChargeTypeFormat, PredicateCache.Instance.ConfigureChargeCode, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Description, PredicateCache.Instance.ConfigureChargeDescription, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CptCode, PredicateCache.Instance.ConfigureChargeNote, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.NumberOfUnits, PredicateCache.Instance.ConfigureChargeSequence, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Billed, PredicateCache.Instance.FormatChargeAmount, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.InsAdjusted, PredicateCache.Instance.FormatChargeLabel, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.InsRemarks, PredicateCache.Instance.FormatChargeCaption, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Deductible, PredicateCache.Instance.ConfigureChargeUnitPrice, OnInvoiceCellChanged, null, null)
                .AddFormattedTextColumn(x => x.CoIns, PredicateCache.Instance.ConfigureChargeTax, OnInvoiceCellChanged, null, null)
                .AddFormattedTextColumn(x => x.CoPay, PredicateCache.Instance.ConfigureChargeDiscount, OnInvoiceCellChanged, null, null)
                .AddTextColumn(x => x.Adjusted, PredicateCache.Instance.FormatChargeNetAmount, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Adjustment, PredicateCache.Instance.ConfigureChargeSummary, OnInvoiceCellChanged, ValidateGridCell, null)
                .AddTextColumn(x => x.TotalPaid, PredicateCache.Instance.FormatChargeTotal, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OtherPayment, PredicateCache.Instance.FormatChargeBalance, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Payment, PredicateCache.Instance.ConfigureChargeCredit, OnInvoiceCellChanged, ValidateGridCell, null)
                .AddTextColumn(x => x.Balance, PredicateCache.Instance.FormatChargeOrigin, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
