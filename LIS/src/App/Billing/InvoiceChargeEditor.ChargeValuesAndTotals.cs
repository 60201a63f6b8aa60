/*
 * Loads the charges of every client-patient entry into the charge grid and keeps each charge's
 * Amount equal to unit price times units whenever either cell is edited. After each such edit it
 * refreshes the client total and the invoice summary labels. It also checks price and quantity
 * edits, writes chosen modifier abbreviations onto the first charge, and colours pending
 * zero-amount charges that have no price rule. After an edit the order matters: Amount is written
 * first, then the selected charges are summed, then the invoices layout is saved before the Amount
 * column summary is read.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private void LoadCharges(IEnumerable<InvoiceClientPatientDTO> invoiceClientPatients)
        {
            if (invoiceClientPatients == null)
            {
                return;
            }

            // Entries whose Charges is null are skipped, and an empty list adds nothing, so the
            // grid can end up bound to zero rows.
            var chargeList = invoiceClientPatients
                .Where(x => x.Charges != null)
                .SelectMany(x => x.Charges)
                .ToList();

            charges.BindRows(chargeList);
            charges.AddFilters(new Func<ChargeClientPatientDTO, bool>[] { chargeFilter });

            var memberPath = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(x => x.Status);
            // The sort key is a text expression comparing Status with the Pending enum name, both
            // upper-cased, so the match ignores case.
            var expression = $"x.{memberPath}.ToUpper().Equals(\"{BillingChargeStatus.Pending.ToString().ToUpper()}\")";
            charges.SortBy(memberPath, expression);

            chargeGrid.SaveLayout(false);
            chargeGrid.UnSelectAllRow();
        }

        private void ReloadData()
        {
            InvokeOnUiThread3(NotifySelectionChanged);
        }

        private void ApplyModifiers(object sender, IList<object> selectedRows)
        {
            var charge = charges.GetRows().FirstOrDefault();

            if (charge == null)
            {
                return;
            }

            // Positions 0 to 3 of the selection fill Modifier1 to Modifier4 in that order. A
            // position past the end yields null, which usually matches no abbreviation, so that
            // slot is cleared. SingleOrDefault throws if two modifiers share an abbreviation.
            var strModifiers = selectedRows.Cast<string>();
            var modLabs = modifiers.SingleOrDefault(x => x.Abbreviation == strModifiers.ElementAtOrDefault(0))?.Id;
            var modNurse = modifiers.SingleOrDefault(x => x.Abbreviation == strModifiers.ElementAtOrDefault(1))?.Id;
            var modMedics = modifiers.SingleOrDefault(x => x.Abbreviation == strModifiers.ElementAtOrDefault(2))?.Id;
            var modOwn = modifiers.SingleOrDefault(x => x.Abbreviation == strModifiers.ElementAtOrDefault(3))?.Id;

            // Each slot gets a new ItemDTO carrying only the Id, replacing whatever modifier the
            // charge held before.
            charge.Modifier1 = modLabs.HasValue ? new ItemDTO
            {
                Id = modLabs.Value
            } : null;

            charge.Modifier2 = modNurse.HasValue ? new ItemDTO
            {
                Id = modNurse.Value
            } : null;

            charge.Modifier3 = modMedics.HasValue ? new ItemDTO
            {
                Id = modMedics.Value
            } : null;

            charge.Modifier4 = modOwn.HasValue ? new ItemDTO
            {
                Id = modOwn.Value
            } : null;
        }

        private QueryOptions ValidateCellValue(object sender,
            int rowHandle,
            string fieldName,
            object value)
        {
            var returnEventArgs = new QueryOptions();

            // Rows that aren't data rows get the default options, with no check made.
            if (!((GridView)sender).IsDataRow(rowHandle))
            {
                return returnEventArgs;
            }

            var condition = true;

            if (fieldName == nameof(ChargeClientPatientDTO.UnitPrice))
            {
                // The boxed value must really be a decimal (and for units, an int), or the
                // unboxing cast throws. Zero and negative numbers both fail.
                condition = (decimal)value > 0;
            }

            if (fieldName == nameof(ChargeClientPatientDTO.NumberOfUnits))
            {
                condition = (int)value > 0;
            }

            // Fields other than UnitPrice and NumberOfUnits keep condition true and always pass.
            if (!condition)
            {
                returnEventArgs.IsEnabled = false;
                returnEventArgs.SearchText = "Need a value";
            }

            return returnEventArgs;
        }

        private void OnPriceChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;

            if (!gridView.IsDataRow(e.RowHandle))
            {
                return;
            }

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.UnitPrice))
            {
                var colQty = gridView.Columns[nameof(ChargeClientPatientDTO.NumberOfUnits)];
                var colAmount = gridView.Columns[nameof(ChargeClientPatientDTO.Amount)];

                var quantity = gridView.GetRowCellValue(e.RowHandle, colQty);
                var priceUnit = Convert.ToDecimal(e.Value);
                // For example, 3 units at 12.50 gives an Amount of 37.50.
                var amount = (int)quantity * priceUnit;

                // Writing Amount triggers no further recalculation, because both change handlers
                // act only on their own column.
                gridView.SetRowCellValue(e.RowHandle, colAmount, amount);

                UpdateTotal(sender);
                invoices.SaveLayout();
                UpdateSummary(invoices.GetGridView());
            }
        }

        private void OnQuantityChanged(object sender, CellValueChangedEventArgs e)
        {
            var gridView = (GridView)sender;

            // Unlike OnPriceChanged, this handler makes no data-row check before reading the row's
            // cells.
            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.NumberOfUnits))
            {
                var colPrice = gridView.Columns[nameof(ChargeClientPatientDTO.UnitPrice)];
                var colAmount = gridView.Columns[nameof(ChargeClientPatientDTO.Amount)];

                var priceUnit = Convert.ToDecimal(gridView.GetRowCellValue(e.RowHandle, colPrice));
                var quantity = (int)e.Value;
                var amount = priceUnit * quantity;

                gridView.SetRowCellValue(e.RowHandle, colAmount, amount);

                UpdateTotal(sender);
                invoices.SaveLayout();
                UpdateSummary(invoices.GetGridView());
            }
        }

        private void HighlightZeroCharge(object sender, RowCellStyleEventArgs e)
        {
            var gridView = (GridView)sender;

            // Selected rows keep the grid's selection colour and are never recoloured here.
            if (!gridView.IsDataRow(e.RowHandle) || gridView.IsRowSelected(e.RowHandle))
            {
                return;
            }

            var charge = gridView.GetRow(e.RowHandle) as ChargeClientPatientDTO;

            if (charge == null)
            {
                return;
            }

            if (e.Column.FieldName != nameof(ChargeClientPatientDTO.Amount))
            {
                return;
            }

            if (gridView.IsRowSelected(e.RowHandle))
            {
                return;
            }

            if (charge.ChargeStatus != BillingChargeStatus.Pending)
            {
                return;
            }

            if (charge.Amount != 0)
            {
                return;
            }

            // Yellow marks only the Amount cell of a pending charge whose amount is 0 and which
            // has no price rule behind it.
            if (!charge.PriceRuleId.HasValue)
            {
                e.Appearance.BackColor = Color.Yellow;
            }
        }

        private string FormatTotal(decimal value)
        {
            // The separators follow the current culture; under en-US, 1234.5 shows as "1,234.50".
            return $"Total cliente: {value:#,##0.00}";
        }

        private string FormatSummary(decimal value)
        {
            return $"Total a facturar: {value:#,##0.00}";
        }

        private void UpdateTotal(object sender)
        {
            var invoiceClientPatients = invoices.GetRows();

            // Only selected charges count, and only from entries that are not themselves selected.
            // For example, an unselected entry with selected charges of 10 and 5 adds 15.
            var totalClientAmount = invoiceClientPatients
                .Where(x => x.IsSelected == false && x.Charges != null)
                .SelectMany(x => x.Charges)
                .Where(x => x.IsSelected)
                .Sum(x => x.Amount);

            totalLabel.Text = FormatTotal(totalClientAmount);
        }

        private void UpdateSummary(object sender)
        {
            var view = sender as GridView;

            if (view != null)
            {
                // Reads the footer summary the grid computed for the Amount column. It must be a
                // boxed decimal for the cast to succeed. A sender that is not a GridView leaves
                // the label unchanged.
                var summaryValue = view.Columns["Amount"].SummaryItem.SummaryValue;
                sideLabel.Text = FormatSummary((decimal)summaryValue);
            }
        }
    }
}
