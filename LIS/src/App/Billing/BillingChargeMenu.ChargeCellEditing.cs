/*
 * Keeps the billing charge grids consistent while they are edited and selected. Editing a row's
 * units or price rewrites its Amount as units times price, then recomputes the invoice total label
 * and refreshes the insurance balance label from the invoice grid. Changing the selection decides
 * which charge grid columns are visible, based on the number of rows selected, their statuses and
 * whether a non-void invoice exists for their orders. Other helpers validate edited values,
 * highlight unpriced open charges and copy chosen modifiers onto the first charge row.
 */
namespace App.Billing
{
    using System;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;
    using MIVITIX.Core.DataTransferObjects.Billing;
    using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
    using MIVITIX.Core.Shared.Enums.MasterFiles;

    internal partial class BillingChargeMenu : ScannerForm
    {
        #region METHODS

        /// <summary>
        /// Matches modifier names to the first charge row's Modifier1 to Modifier4 by position. A
        /// slot with no value, or with a name not found in modifiers, is set to null. It does
        /// nothing if the charge grid has no rows, and SingleOrDefault throws if two modifiers
        /// share a name.
        /// </summary>
        private void ApplyModifierSelection(object sender, IList<object> values)
        {
            var chargeClientPatientDTO = chargeSource.GetRows().FirstOrDefault();
            if (chargeClientPatientDTO == null) { return; }

            var codes = values.Cast<string>();

            var selectedModifier = modifiers.SingleOrDefault(m => m.Name == codes.ElementAtOrDefault(0));
            var modifierId = selectedModifier?.Id;

            var selected2Modifier = modifiers.SingleOrDefault(m => m.Name == codes.ElementAtOrDefault(1));
            var modifier2Id = selected2Modifier?.Id;

            var selected3Modifier = modifiers.SingleOrDefault(m => m.Name == codes.ElementAtOrDefault(2));
            var modifier3Id = selected3Modifier?.Id;

            var selected4Modifier = modifiers.SingleOrDefault(m => m.Name == codes.ElementAtOrDefault(3));
            var modifier4Id = selected4Modifier?.Id;

            chargeClientPatientDTO.Modifier1 = modifierId.HasValue ? new ItemDTO { Id = modifierId.Value } : null;
            chargeClientPatientDTO.Modifier2 = modifier2Id.HasValue ? new ItemDTO { Id = modifier2Id.Value } : null;
            chargeClientPatientDTO.Modifier3 = modifier3Id.HasValue ? new ItemDTO { Id = modifier3Id.Value } : null;
            chargeClientPatientDTO.Modifier4 = modifier4Id.HasValue ? new ItemDTO { Id = modifier4Id.Value } : null;
        }

        #endregion

        #region EVENTS

        /// <summary>
        /// Only Price and NumberOfUnits are checked, and any other column passes. The value must be
        /// a boxed decimal or int respectively, or the cast throws. A zero or negative value
        /// returns IsEnabled false and the same message text for both columns.
        /// </summary>
        private QueryOptions ValidateFieldValue(object sender, int rowHandle, string columnName, object value)
        {
            // new Val for validation
            var result = new QueryOptions();
            var isValid = true;

            if (columnName == nameof(ChargeClientPatientDTO.Price))
            {
                isValid = (decimal)value > 0;
            }

            if (columnName == nameof(ChargeClientPatientDTO.NumberOfUnits))
            {
                isValid = (int)value > 0;
            }

            if (!isValid)
            {
                result.IsEnabled = false;
                result.SearchText = "Qty cannot be less or equal to zero(0)";
            }
            return result;
        }

        private void OnQuantityCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var dev = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.NumberOfUnits))
            {
                var col1 = dev.Columns[nameof(ChargeClientPatientDTO.Price)];
                var col2 = dev.Columns[nameof(ChargeClientPatientDTO.Amount)];


                var unitPrice = dev.GetRowCellValue(e.RowHandle, col1);
                // Example: a unit price of 12.50 with a new quantity of 3 gives an Amount of
                // 37.50. e.Value must be a boxed int.
                var newQuantity = (int)e.Value;
                var sum = Convert.ToDecimal(unitPrice) * newQuantity;


                dev.SetRowCellValue(e.RowHandle, col2, sum);

                // set value invoice total 
                UpdateChargeTotal(sender);

                // Saves the invoice grid layout, then reads the balance summary of that grid, not
                // of the edited sender.
                invoiceSource.SaveLayout();
                UpdateSummaryLabel(invoiceSource.GetGridView());
            }


        }

        private void OnPriceCellChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            var dev = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            if (e.Column.FieldName == nameof(ChargeClientPatientDTO.Price))
            {
                var qtyColumn = dev.Columns[nameof(ChargeClientPatientDTO.NumberOfUnits)];
                var amountColumn = dev.Columns[nameof(ChargeClientPatientDTO.Amount)];

                var qty = dev.GetRowCellValue(e.RowHandle, qtyColumn);
                var price = Convert.ToDecimal(e.Value);
                // Example: a quantity of 4 and a new price of 2.25 give an Amount of 9.00. A null
                // quantity cell throws when unboxed to int.
                var amount = (int)qty * price;

                dev.SetRowCellValue(e.RowHandle, amountColumn, amount);

                UpdateChargeTotal(sender);
                invoiceSource.SaveLayout();
                UpdateSummaryLabel(invoiceSource.GetGridView());
            }
        }

        // row cell stype event
        private void HighlightUnpricedCharge(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            var view = (DevExpress.XtraGrid.Views.Grid.GridView)sender;

            // Group rows and selected rows keep their normal style.
            if (view.IsDataRow(e.RowHandle) && !view.IsRowSelected(e.RowHandle))
            {

                // Only the Amount cell is coloured, and only for an open charge with zero amount
                // and no price rule.
                if (view.GetRow(e.RowHandle) is ChargeClientPatientDTO dto
                    && e.Column.FieldName == nameof(ChargeClientPatientDTO.Amount)
                    && !view.IsRowSelected(e.RowHandle)
                    && dto.ChargeStatus == BillingChargeStatus.Open
                    && dto.Amount == 0
                    && !dto.PriceRuleId.HasValue)
                {
                    e.Appearance.BackColor = Color.Yellow;
                }
            }
        }

        // string invoice total
        private string FormatTotalText(decimal value)
        {
            // The "#.00" format has no group separator and drops a leading zero. For example,
            // 1234.5 becomes "1234.50" and 0 becomes ".00".
            return "Invoice Total: $" + value.ToString("#.00");
        }

        //string insurance total 
        private string FormatSummaryText(decimal value)
        {
            return "Insurance Balance: $" + value.ToString("#.00");
        }

        private void UpdateChargeTotal(object sender)
        {
            var insertedItems = invoiceSource.GetRows();

            // Sums Amount over the charges of every invoice row. Rows with null Charges and
            // cancelled charges are skipped, and void invoices are still counted.
            var sumTotal = insertedItems.Where(i => i.Charges != null)
                                        .SelectMany(i => i.Charges)
                                        .Where(x => !x.IsCancelled)
                                        .Sum(x => x.Amount);

            chargeTotalLabel.Text = FormatTotalText(sumTotal);
        }

        private void UpdateSummaryLabel(object sender)
        {
            // A sender that is not a GridView leaves the label unchanged.
            if (!(sender is DevExpress.XtraGrid.Views.Grid.GridView view))
            {
                return;
            }

            // The cast below throws if the chBalTrans column summary is null or is not a boxed
            // decimal.
            var total = view.Columns["chBalTrans"].SummaryItem.SummaryValue;

            summaryLabel.Text = FormatSummaryText((decimal)total);
        }

        private void OnRowSelectionChanged(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
        {
            var isRowspecific = e.RowCount == 1;
            // A ListDto of another type counts as an empty selection. In that case both All checks
            // below return true.
            var listdto = e.ListDto as IEnumerable<ChargeClientPatientDTO> ?? Enumerable.Empty<ChargeClientPatientDTO>();
            var chargesList = listdto.ToList();
            var orderIds = chargesList.Select(c => c.OrderId).Distinct().ToList();

            // When any non-void invoice row shares an OrderId with the selection, every column
            // controlled below is hidden.
            var isThereAnyInvoice = invoiceSource.GetRows().Any(t => !t.Void && orderIds.Contains(t.OrderId));

            UpdateChargeTotal(sender);
            var areAllChargesExistingOnInsurance = chargesList.All(c => c.ChargeStatus == BillingChargeStatus.Posted);
            var areAllChargesExistingOnInvoice = chargesList.All(c => c.ChargeStatus == BillingChargeStatus.Open);

            // Example: two selected rows, both Open, with no invoice give this column visible, the
            // Posted-only column hidden, the next pair visible and the single-row columns hidden.
            chargeSource.SetColumnsVisibility((e.RowCount >= 1 && !isThereAnyInvoice)
                                              & areAllChargesExistingOnInvoice,
                new[] { ResourceStrings.GetString2(338847) });
            chargeSource.SetColumnsVisibility((e.RowCount >= 1 && !isThereAnyInvoice)
                                              & areAllChargesExistingOnInsurance,
                new[] { ResourceStrings.GetString2(340273) });
            chargeSource.SetColumnsVisibility(e.RowCount >= 1 && !isThereAnyInvoice,
                new[] { ResourceStrings.GetString2(338896), ResourceStrings.GetString2(344633) });

            chargeSource.SetColumnsVisibility(isRowspecific && !isThereAnyInvoice,
             new[] { ResourceStrings.GetString2(162639) });

            // With exactly one row selected, only one of these two columns can show, depending on
            // whether its ChargeType is TechnicalFeeInitial1.
            chargeSource.SetColumnsVisibility(isRowspecific
                                              && (e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType != BillingCharge.TechnicalFeeInitial1
                                              && !isThereAnyInvoice,
                new[] { ResourceStrings.GetString2(323361) });
            chargeSource.SetColumnsVisibility(isRowspecific
                                              && (e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType == BillingCharge.TechnicalFeeInitial1
                                              && !isThereAnyInvoice,
                new[] { ResourceStrings.GetString2(338933) });
        }

        private void ScheduleRefresh()
        {
            // NotifySelectionChanged runs through InvokeOnUiThread3 instead of being called
            // directly.
            InvokeOnUiThread3(NotifySelectionChanged);
        }

        #endregion
    }
}
