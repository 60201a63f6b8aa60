/*
 * Binds insurance charges into the charge grid, applies modifier codes to a charge, and keeps row
 * amounts and on-screen totals in step with grid edits. LoadCharges fills and sorts the grid from
 * the chosen invoices. The cell-changed handlers recompute a row's amount and then call
 * UpdateChargeTotal, which re-sums pending charges across selected invoices. Other handlers
 * validate edited cells for negative values and color zero-amount pending cells.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        /// <summary>
        /// Invoices flagged HasMergedInvoices add no charges; the charges of the rest are flattened
        /// into one list before binding.
        /// </summary>
        private void LoadCharges(IEnumerable<InvoiceInsuranceDTO> selectedItems)
        {
            if (selectedItems == null) { return; }

            var selectedCharges = selectedItems.Where(x => !x.HasMergedInvoices).SelectMany(x => x.Charges).ToList();
            chargeInsurances.BindRows(selectedCharges);
            chargeInsurances.AddFilters(new[] { chargeFilter });

            var statusField = ExpressionHelper.GetExpressionPath<ChargeInsuranceDTO, string>(x => x.Status);
            // Builds a sort expression around the status path and the upper-cased Pending name, so
            // the sort is driven by whether a charge is pending.
            var sortExpression = string.Concat(
                ResourceStrings.GetString2(263271),
                statusField,
                ResourceStrings.GetString2(338740),
                BillingChargeStatus.Pending.ToString().ToUpper(),
                ResourceStrings.GetString2(329880));
            chargeInsurances.SortBy(statusField, sortExpression);
            // Layout is saved and every row unselected only after binding, filtering and sorting
            // have been applied.
            chargeGrid2.SaveLayout(false);
            chargeGrid2.UnSelectAllRow();
        }

        /// <summary>
        /// Does nothing once IsLoaded is true; otherwise it reloads charges with the argument
        /// false.
        /// </summary>
        private void ReloadIfNotLoaded()
        {
            if (IsLoaded)
                return;

            ReloadCharges(false);
        }

        /// <summary>
        /// Modifiers are applied only to the first bound charge row; an empty grid makes this a
        /// no-op.
        /// </summary>
        private void ApplyChargeSelection(object sender, IList<object> codes)
        {
            var charge = chargeInsurances.GetRows().FirstOrDefault();
            if (charge == null)
                return;

            var validableCharges = codes.Cast<string>();
            ApplyModifiers(charge, validableCharges);
        }

        /// <summary>
        /// Each modifier slot takes the first incoming code with that slot's two-letter prefix and
        /// looks it up in modifiers. SingleOrDefault throws if modifiers holds two entries with the
        /// same code.
        /// </summary>
        private void ApplyModifiers(ChargeInsuranceDTO charge, IEnumerable<string> validableCharges)
        {
            charge.Modifier1 = MapModifier(modifiers.SingleOrDefault(x => x.Code == validableCharges.FirstOrDefault(c => c.StartsWith("XX"))));
            charge.Modifier2 = MapModifier(modifiers.SingleOrDefault(x => x.Code == validableCharges.FirstOrDefault(c => c.StartsWith("XY"))));
            charge.Modifier3 = MapModifier(modifiers.SingleOrDefault(x => x.Code == validableCharges.FirstOrDefault(c => c.StartsWith("XZ"))));
            charge.Modifier4 = MapModifier(modifiers.SingleOrDefault(x => x.Code == validableCharges.FirstOrDefault(c => c.StartsWith("XU"))));
        }

        /// <summary>
        /// Copies Id, Code and Name into a new insurance modifier, or returns null when no modifier
        /// matched.
        /// </summary>
        private ModifierInsuranceDTO MapModifier(ModifierDTO modifier)
        {
            return modifier != null
                ? new ModifierInsuranceDTO { Id = modifier.Id, Code = modifier.Code, Name = modifier.Name }
                : null;
        }

        /// <summary>
        /// An empty QueryOptions means the value is accepted. A negative value in either checked
        /// field disables it and sets the message text instead.
        /// </summary>
        private QueryOptions ValidateCell(object sender, int rowHandle, string fieldName, object newValue)
        {
            var result = new QueryOptions();
            var isValid = true;
            // The new value is cast straight to decimal here and to int below, so it must already
            // be boxed as that exact type.
            if (fieldName == ResourceStrings.GetString2(283215))
                isValid = (decimal)newValue >= 0;
            if (fieldName == ResourceStrings.GetString2(337818))
                isValid = (int)newValue >= 0;

            if (!isValid)
            {
                result.IsEnabled = false;
                result.SearchText = ResourceStrings.GetString2(340532);
            }

            return result;
        }

        /// <summary>
        /// Runs only for its own field key. It multiplies the row's quantity cell by the new value
        /// and writes the result to the amount column, e.g. quantity 3 and value 12.50 give 37.50.
        /// </summary>
        private void OnPriceChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            if (e.Column.FieldName == ResourceStrings.GetString2(283215))
            {
                var quantityColumn = gridView.Columns[ResourceStrings.GetString2(337818)];
                var amountColumn = gridView.Columns[ResourceStrings.GetString2(170995)];
                var quantity = gridView.GetRowCellValue(e.RowHandle, quantityColumn);
                var price = Convert.ToDecimal(e.Value);
                // The quantity cell is unboxed directly as int, so any other stored type throws.
                var amount = (int)quantity * price;

                gridView.SetRowCellValue(e.RowHandle, amountColumn, amount);

                UpdateChargeTotal(sender);
            }
        }

        /// <summary>
        /// Mirror of OnPriceChanged: for its field key it multiplies the row's price cell by the
        /// new int value, e.g. price 12.50 and quantity 4 give 50.00.
        /// </summary>
        private void OnQuantityChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;
            if (e.Column.FieldName == ResourceStrings.GetString2(337818))
            {
                var priceColumn = gridView.Columns[ResourceStrings.GetString2(283215)];
                var amountColumn = gridView.Columns[ResourceStrings.GetString2(170995)];
                var amount = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, priceColumn)) * (int)e.Value;

                gridView.SetRowCellValue(e.RowHandle, amountColumn, amount);

                UpdateChargeTotal(sender);
            }
        }

        /// <summary>
        /// Selected rows and non-data rows keep their normal styling.
        /// </summary>
        private void HighlightUnpricedCell(object sender, RowCellStyleEventArgs e)
        {
            var grvMain = (GridView)sender;
            if (!grvMain.IsDataRow(e.RowHandle) || grvMain.IsRowSelected(e.RowHandle))
                return;

            var charge = grvMain.GetRow(e.RowHandle) as ChargeInsuranceDTO;
            if (charge == null)
                return;

            // Yellow marks only the amount cell of a pending charge whose amount is zero and which
            // has no PriceRuleId.
            if (e.Column.FieldName == ResourceStrings.GetString2(170995) && !grvMain.IsRowSelected(e.RowHandle))
            {
                if (charge.ChargeStatus == BillingChargeStatus.Pending)
                {
                    if (charge.Amount == 0)
                    {
                        if (!charge.PriceRuleId.HasValue)
                        {
                            e.Appearance.BackColor = System.Drawing.Color.Yellow;
                        }
                    }
                }
            }
        }

        private string FormatChargeTotal(decimal newAmount)
        {
            return ResourceStrings.GetString2(338751) + newAmount.ToString(ResourceStrings.GetString2(338784));
        }

        private string FormatInsuranceTotal(decimal newAmount)
        {
            return ResourceStrings.GetString2(338803) + newAmount.ToString(ResourceStrings.GetString2(338784));
        }

        /// <summary>
        /// Sums amounts of Pending charges over invoices with Selected set; with nothing selected
        /// the total is 0.
        /// </summary>
        private void UpdateChargeTotal(object sender)
        {
            var total = invoiceInsurances.GetRows().Where(x => x.Selected).SelectMany(x => x.Charges).Where(c => c.ChargeStatus == BillingChargeStatus.Pending).Sum(c => c.Amount);
            chargeTotalLabel.Text = FormatChargeTotal(total);
        }

        /// <summary>
        /// Reads the grid's footer summary for the given column; the cast requires that summary to
        /// be a boxed decimal.
        /// </summary>
        private void UpdateFooterTotal(object sender)
        {
            var amountColumn = ((GridView)sender).Columns[ResourceStrings.GetString2(338830)];
            var total = amountColumn.SummaryItem.SummaryValue;
            chargesTotalLabel.Text = FormatInsuranceTotal((decimal)total);
        }
    }
}
