/*
 * Builds the charge grid's columns for the invoice batch form with one chained builder call per
 * ChargeClientPatientDTO property. Each column is bound through a property lambda and, for most, a
 * setup delegate taken from DelegateCache.Instance. Price is the only column wired to this form's
 * value-changed and validation handlers, and Amount also gets a summed footer.
 */
using System.Linq;
using System.Windows.Forms;
using MIVITIX.Core.BusinessLogic;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.Shared.Enums;
using DevExpress.XtraGrid.Views.Base;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using DevExpress.XtraGrid.Columns;
using DevExpress.Data;

namespace App.Billing
{
  internal partial class InvoiceBatchForm
  {
    /// <summary>
    /// Receives a builder that is typed to ChargeClientPatientDTO, so each lambda must name a
    /// property of that DTO. Columns are added in the order of the chained calls, and each call
    /// returns the builder for the next one.
    /// </summary>
    private void ConfigureColumns(GridColumnBuilder5<ChargeClientPatientDTO> pBuilder)
    {
      // Status is the only column passed a null setup delegate. The Amount summary uses the
      // standard "c2" currency format, so a total of 1234.5 shows as $1,234.50 under an en-US
      // culture. Every plain text column passes the same trailing defaults: nulls, false,
      // Priority2.None, null and false.
      pBuilder
        .AddTextColumn(t => t.Id, DelegateCache.Instance.ConfigureChargeIntColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.position, DelegateCache.Instance.ConfigureChargeIntColumnSorted, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.ChargeTypeFormat, DelegateCache.Instance.LocateChargeStringColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.Charge, DelegateCache.Instance.ConfigureChargeStringColumnSorted, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.CptCode, DelegateCache.Instance.LocateChargeCodeColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.Modifier, DelegateCache.Instance.LocateChargeDescriptionColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.Pos, DelegateCache.Instance.LocateChargeNoteColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.Deductible, DelegateCache.Instance.ConfigureChargeDecimalColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.CoIns, DelegateCache.Instance.ConfigureChargeTotalColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.CoPay, DelegateCache.Instance.ConfigureChargeAmountColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddFormattedTextColumn(t => t.Price, DelegateCache.Instance.FormatChargeDecimalColumn, OnChargeCellValueChanged, ValidateChargeCell, null)
        .AddTextColumn(t => t.NumberOfUnits, DelegateCache.Instance.LocateChargeIntColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.Amount, DelegateCache.Instance.FormatChargeTaxColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddColumnSummary(t => t.Amount, SummaryItemType.Sum, "{0:c2}", null)
        .AddTextColumn(t => t.OrderNumber, DelegateCache.Instance.ConfigureChargeStringColumnHidden, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.ChargeType, DelegateCache.Instance.ConfigureChargeBillingColumn, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.Status, null, null, null, null, null, false, Priority2.None, null, false)
        .AddTextColumn(t => t.ChargeStatus, DelegateCache.Instance.ConfigureChargeStatusColumn, null, null, null, null, false, Priority2.None, null, false);
    }
  }
}
