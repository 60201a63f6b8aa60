/*
 * Defines the columns of a grid of ChargeClientPatientDTO rows for the invoice form by chaining
 * calls on a GridColumnBuilder5. Every property except NumberOfUnits becomes a text column paired
 * with a delegate taken from the shared DelegateCache.Instance, or with no delegate in the Status
 * case. NumberOfUnits is the one column wired to this form's own members, OnChargeCellValueChanged
 * and ValidateCell, so unit edits reach form code. A Sum summary is attached to the Amount column.
 */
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
        /// Takes a builder supplied by the caller and returns nothing, so the columns and summary
        /// exist only as whatever the builder records from these calls. Any code that reads the
        /// configured grid must run after this method has been called.
        /// </summary>
        private void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> builder)
        {
            // Each call returns the builder, so one statement chains eighteen text columns, one
            // masked column and one summary. In every text column the trailing arguments are the
            // same nulls, false values and Priority2.None, so only the property and the delegate
            // differ between them. The masked NumberOfUnits column alone passes a value-changed
            // handler and a validator, which ties unit edits to this form. The Sum over Amount is
            // captioned with ResourceStrings.GetString2(340214) and is added straight after the
            // Amount column, before OrderNumber. Status is the only column given a null delegate.
            // ChargeType and ChargeStatus take GetChargeTypes and GetChargeStatuses from the
            // cache.
            builder
                .AddTextColumn(
                    obj => obj.Id,
                    DelegateCache.Instance.BuildChargeIdColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.position,
                    DelegateCache.Instance.SortChargeIdColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.ChargeTypeFormat,
                    DelegateCache.Instance.ClearChargeNameFilter,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Charge,
                    DelegateCache.Instance.BuildChargeCodeColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.CptCode,
                    DelegateCache.Instance.BuildChargeDescriptionColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Modifier,
                    DelegateCache.Instance.BuildChargeReferenceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Pos,
                    DelegateCache.Instance.BuildChargeTitleColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Deductible,
                    DelegateCache.Instance.BuildChargePriceColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.CoIns,
                    DelegateCache.Instance.BuildChargeAmountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.CoPay,
                    DelegateCache.Instance.BuildChargeTaxColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.PatientResponsabilityAmount,
                    DelegateCache.Instance.BuildChargeDiscountColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Price,
                    DelegateCache.Instance.ApplyChargeNumericFormat,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddMaskedTextColumn(
                    obj => obj.NumberOfUnits,
                    DelegateCache.Instance.BuildChargeQuantityColumn,
                    OnChargeCellValueChanged,
                    ValidateCell,
                    null)
                .AddTextColumn(
                    obj => obj.Amount,
                    DelegateCache.Instance.FormatChargeAmount,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddColumnSummary(
                    obj => obj.Amount,
                    SummaryItemType.Sum,
                    ResourceStrings.GetString2(340214),
                    null)
                .AddTextColumn(
                    obj => obj.OrderNumber,
                    DelegateCache.Instance.BuildChargeLabelColumn,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.ChargeType,
                    DelegateCache.Instance.GetChargeTypes,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.Status,
                    null,
                    null, null, null, null, false, Priority2.None, null, false)
                .AddTextColumn(
                    obj => obj.ChargeStatus,
                    DelegateCache.Instance.GetChargeStatuses,
                    null, null, null, null, false, Priority2.None, null, false);

            #endregion
        }
    }
}
