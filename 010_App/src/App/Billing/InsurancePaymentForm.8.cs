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
        /// Builds the charge-line grid in the order the columns are added; reordering these calls
        /// reorders the grid. Only Deductible, CoIns, CoPay, Adjustment and Payment get a change
        /// handler, so they are the editable amounts.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<PaymentInsuranceChargesDTO> builder)
        {
            // Identifier, type, description, code, units and billed amount are added with no
            // handlers, so editing them triggers no recalculation.
            builder.AddTextColumn(x => x.Id, ConfigureChargeCount, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Position, ConfigureChargePosition, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.ChargeTypeFormat, ConfigureChargeCode, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Description, ConfigureChargeDescription, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.CptCode, ConfigureChargeNote, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.NumberOfUnits, ConfigureChargeSequence, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.Billed, FormatChargeAmount, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.InsAdjusted, FormatChargeLabel, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.InsRemarks, FormatChargeCaption, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Deductible, ConfigureChargeUnitPrice, OnInvoiceCellChanged, null, null)
                .AddFormattedTextColumn(x => x.CoIns, ConfigureChargeTax, OnInvoiceCellChanged, null, null)
                .AddFormattedTextColumn(x => x.CoPay, ConfigureChargeDiscount, OnInvoiceCellChanged, null, null)
                .AddTextColumn(x => x.Adjusted, FormatChargeNetAmount, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Adjustment, ConfigureChargeSummary, OnInvoiceCellChanged, ValidateGridCell, null)
                .AddTextColumn(x => x.TotalPaid, FormatChargeTotal, null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(x => x.OtherPayment, FormatChargeBalance, null, null, null, null, false, Priority2.None, null, false)
                .AddFormattedTextColumn(x => x.Payment, ConfigureChargeCredit, OnInvoiceCellChanged, ValidateGridCell, null)
                .AddTextColumn(x => x.Balance, FormatChargeOrigin, null, null, null, null, false, Priority2.None, null, false);
        }
    }
}
