using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Linq.Expressions;

namespace App.Billing
{
    internal partial class InvoiceForm : ScannerForm
    {
        #region Renders

        /// <summary>
        /// Builds the charges grid in a fixed left-to-right order: Id, position, type, code, CPT,
        /// modifier, POS, deductible, coinsurance, copay, patient share, price, units, amount,
        /// order number, type and status. Columns appear in the order they are chained, so moving a
        /// call here moves the column on screen.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder)
        {
            // Every column except units passes false and Priority2.None in the same slots, with no
            // change or validation handlers, so those columns are display-only. Only NumberOfUnits
            // is built as a masked column with OnChargeCellValueChanged and ValidateCell, which
            // makes units the one editable value and checks each entered value before it is
            // accepted. The Amount summary is chained directly after the Amount column and takes
            // its Sum over obj.Amount, with a caption from ResourceStrings.GetString2. Moving it
            // would not change which column is summed, because the selector names the column.
            // Status is the only column that passes null instead of a configuration callback.
            builder
                .AddTextColumn(
                    obj => obj.Id,
                    BuildChargeIdColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.position,
                    SortChargeIdColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.ChargeTypeFormat,
                    ClearChargeNameFilter,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Charge,
                    BuildChargeCodeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.CptCode,
                    BuildChargeDescriptionColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Modifier,
                    BuildChargeReferenceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Pos,
                    BuildChargeTitleColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Deductible,
                    BuildChargePriceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.CoIns,
                    BuildChargeAmountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.CoPay,
                    BuildChargeTaxColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.PatientResponsabilityAmount,
                    BuildChargeDiscountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Price,
                    ApplyChargeNumericFormat,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddMaskedTextColumn(
                    obj => obj.NumberOfUnits,
                    BuildChargeQuantityColumn,
                    OnChargeCellValueChanged,
                    ValidateCell,
                    null)
                .AddTextColumn(
                    obj => obj.Amount,
                    FormatChargeAmount,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary(
                    obj => obj.Amount,
                    SummaryItemType.Sum,
                    ResourceStrings.GetString2(340214),
                    null)
                .AddTextColumn(
                    obj => obj.OrderNumber,
                    BuildChargeLabelColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.ChargeType,
                    GetChargeTypes,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Status,
                    null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.ChargeStatus,
                    GetChargeStatuses,
                    null, null, null, null, false, Priority2.None, null, false);

            #endregion
        }
    }
}
