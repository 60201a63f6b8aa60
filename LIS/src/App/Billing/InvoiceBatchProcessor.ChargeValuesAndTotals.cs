/*
 * Loads every charge from a set of invoices into a read-only grid binding, then keeps row amounts,
 * a charges total label and an invoices balance label in step with grid edits and selection.
 * Editing quantity or unit price recomputes that row's Amount as price times quantity and
 * refreshes the total from the Amount column's summary. Selecting rows refreshes the total and
 * shows or hides columns based on the selection count, whether the single selected charge is a
 * discount, and whether any fieldAccess row is posted.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.DataTransferObjects.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
	internal partial class InvoiceBatchProcessor : ScannerForm
	{
		 #region Private Function Method Handler
        private void LoadCharges(IEnumerable<InvoiceClientPatientDTO> pInvoiceList)
        {
            // Invoices without charges are skipped, and the charges of the remaining invoices are
            // flattened into one list in invoice order.
            var charges = pInvoiceList.Where(i => i.Charges.Count > 0).SelectMany(i => i.Charges).ToList();
            chargeBinding.BindRows(charges);
			chargeBinding.AddFilters(chargeFilter);
            // The status property path comes from the lambda, so the sort key follows the DTO
            // member rather than a typed name.
            var statusField = ExpressionHelper.GetExpressionPath<ChargeClientPatientDTO, string>(c => c.Status);
            var sortExpression = string.Concat("", statusField, "", BillingChargeStatus.New.ToString().ToUpper(), "");
            chargeBinding.SortBy(statusField, sortExpression);
            // The grid is made read-only and its selection cleared only after rows, filters and
            // sort are in place, so loading ends with no rows selected.
            chargeBinding.SetReadOnly(true);
            chargeGrid.UnSelectAllRow();
        }
        #endregion
        #region Private and Protected Methods

		private void ScheduleRefresh()
		{
			// NotifyRowsSelected is handed to InvokeOnUiThread3 rather than called directly.
			InvokeOnUiThread3(NotifyRowsSelected);
		}

		private void ApplyModifiers(object sender, IList<object> selectedCodes)
		{
			var matcher = new ModifierCodeMatcher();
			// Only the first bound row receives modifiers; with no rows the method returns and
			// nothing changes.
			var charge = chargeBinding.GetRows().FirstOrDefault();
			if (charge == null)
				return;

			matcher.Codes = selectedCodes.Cast<string>();
			// Each slot takes the modifier matching that position; SingleOrDefault gives null when
			// none matches and throws when several do, and a null clears the slot.
			var modifier1Id = modifiers.SingleOrDefault(matcher.MatchesFirstCode)?.Id;
			var modifier2Id = modifiers.SingleOrDefault(matcher.MatchesSecondCode)?.Id;
			var modifier3Id = modifiers.SingleOrDefault(matcher.MatchesThirdCode)?.Id;
			var modifier4Id = modifiers.SingleOrDefault(matcher.MatchesFourthCode)?.Id;

			charge.Modifier1 = modifier1Id.HasValue ? new ItemDTO { Id = modifier1Id.Value } : null;
			charge.Modifier2 = modifier2Id.HasValue ? new ItemDTO { Id = modifier2Id.Value } : null;
			charge.Modifier3 = modifier3Id.HasValue ? new ItemDTO { Id = modifier3Id.Value } : null;
			charge.Modifier4 = modifier4Id.HasValue ? new ItemDTO { Id = modifier4Id.Value } : null;
		}

		/// <summary>
		/// Fields other than Qty and UnitPrice always pass; a value of zero or less returns options
		/// with IsEnabled false and empty search text. Qty must arrive as a boxed decimal and
		/// UnitPrice as a boxed int for the casts to succeed.
		/// </summary>
		private QueryOptions ValidateChargeValue(object sender, int rowHandle, string fieldName, object value)
		{
			var result  = new QueryOptions();
			var isValid = true;
			if (fieldName == "Qty")
				isValid = (decimal)value > decimal.Zero;
			if (fieldName == "UnitPrice")
				isValid = (int)value > 0;
			if (!isValid)
			{
				result.IsEnabled  = false;
				result.SearchText = "";
			}
			return result;
		}
		   #endregion

        #region Event Handlers

        private void OnQuantityChanged(object sender, CellValueChangedEventArgs e)
        {
	        var view = (GridView)sender;
	        if (e.Column.FieldName == "Qty")
	        {
		        var colUnitPrice = view.Columns["UnitPrice"];
		        var colAmount    = view.Columns["Amount"];
		        var unitPrice    = view.GetRowCellValue(e.RowHandle, colUnitPrice);
		        var quantity     = Convert.ToDecimal(e.Value);
		        // Example: unit price 25 and quantity 3 give an Amount of 75.
		        var amount       = (int)unitPrice * quantity;
		        view.SetRowCellValue(e.RowHandle, colAmount, amount);
		        UpdateTotals(sender);
	        }
        }

        private void OnPriceChanged(object sender, CellValueChangedEventArgs e)
        {
	        var view = (GridView)sender;
	        if (e.Column.FieldName == "UnitPrice")
	        {
		        var colQty    = view.Columns["Qty"];
		        var colAmount = view.Columns["Amount"];
		        var quantity  = Convert.ToDecimal(view.GetRowCellValue(e.RowHandle, colQty));
		        // This holds the row amount, not a price: price 10 times quantity 2.5 gives 25.
		        var unitPrice = (int)e.Value * quantity;
		        view.SetRowCellValue(e.RowHandle, colAmount, unitPrice);
		        UpdateTotals(sender);
	        }
        }

		private void HighlightUnpricedCharges(object sender, RowCellStyleEventArgs e)
		{
			var cView = sender as GridView;
			if (e.Column.FieldName == "Amount")
			{
				var isSelected = cView.IsRowSelected(e.RowHandle);
				var dto = (ChargeClientPatientDTO)cView.GetRow(e.RowHandle);
				// Yellow is applied only when all four checks hold: the row is unselected, its
				// status is New, its Amount is zero and it has no price rule.
				if (!isSelected)
					if (dto.ChargeStatus == BillingChargeStatus.New)
						if (dto.Amount == decimal.Zero)
							if (!dto.PriceRuleId.HasValue)
								e.Appearance.BackColor = Color.Yellow;
			}
		}		
		/// <summary>
		///     * Convert the <paramref name="decimalNumber" /> into a string in the desired format.
		/// </summary>
		/// <param name="decimalNumber"></param>
		/// <returns></returns>
		private string FormatBalance(decimal decimalNumber)
		{
			return $"Invoices: {decimalNumber:C2}";
		}

		/// <summary>
		///     * Convert the <paramref name="decimalNumber" /> into a string in the desired format.
		/// </summary>
		/// <param name="decimalNumber"></param>
		/// <returns></returns>
		private string FormatTotal(decimal decimalNumber)
		{
			return $"Charges: {decimalNumber:C2}";
		}

		private void UpdateTotals(object sender)
		{
			// The Amount summary must be a decimal for the cast; a sum of 75 shows as "Charges: "
			// followed by 75 in the current culture's currency format with two decimals.
			var summaryValue = ((GridView)sender).Columns["Amount"].SummaryItem.SummaryValue;
			messageLabel.Text = FormatTotal((decimal)summaryValue);
		}

		private void UpdateBalance(object sender)
		{
			var summaryValue = ((GridView)sender).Columns["TotalNetAmount"].SummaryItem.SummaryValue;
			balanceLabel.Text = FormatBalance((decimal)summaryValue);
		}

		private void OnRowSelected(object sender, RowselectedEventArgs e)
		{
			var tempSelection = e.RowCount == 1;
			// If any fieldAccess row is posted, every column group below is hidden whatever the
			// selection.
			var isRowPosted   = fieldAccess.GetRows().Any(i => i.Posted);
			
			UpdateTotals(sender);
			
			//Control Visibilities
			chargeBinding.SetColumnsVisibility(e.RowCount >= 1 && !isRowPosted, new[] { "", "" });

			chargeBinding.SetColumnsVisibility(tempSelection && !isRowPosted, new[] { "" });
			
			// dto is set only when exactly one row is selected; the last two calls are
			// complementary, showing one column set for non-discount or unknown charges and
			// another for discounts.
			var dto = tempSelection ? e.ListDto.FirstOrDefault() as ChargeClientPatientDTO : null;
			chargeBinding.SetColumnsVisibility(tempSelection && (dto == null || dto.ChargeType != BillingCharge.Discount) && !isRowPosted, new[] { "" });
			
			chargeBinding.SetColumnsVisibility(tempSelection && dto != null && dto.ChargeType == BillingCharge.Discount && !isRowPosted, new[] { "" });
		}
		#endregion
	}
}
