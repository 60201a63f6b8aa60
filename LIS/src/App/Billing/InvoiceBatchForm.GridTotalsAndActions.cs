/*
 * Event handlers for the invoice batch grids. They color charge amount cells, write the total and
 * balance labels from grid column summaries, and show or hide charge columns from the edit flag,
 * the selected row count and whether any invoice is under patient responsibility. Buttons open
 * document selection for the listed invoices and open the first charge in an editor chosen by its
 * charge type.
 */
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.Drawing;
using System.Linq;

namespace App.Billing
{
	internal partial class InvoiceBatchForm
	{
		/// <summary>
		/// Highlights unselected charges with a zero or negative amount (only negative ones under patient responsibility).
		/// </summary>
		private void ColorUnpaidRows(object sender, RowCellStyleEventArgs e)
		{
			var view = sender as GridView;
			// Only one column is styled; every other cell keeps its default appearance.
			if (e.Column.FieldName != ResourceStrings.GetString2(170995)) return;
			var selected = view.IsRowSelected(e.RowHandle);
			var charge = (ChargeClientPatientDTO)view.GetRow(e.RowHandle);
			var amount = charge.Amount;
			// Under patient responsibility only a strictly negative amount is highlighted, while
			// otherwise zero also counts. An unselected charge of 0 stays plain for a
			// patient-responsible invoice but turns yellow for any other.
			if (!selected && charge.Parent.PatientResponsability && amount < decimal.Zero)
			{
				e.Appearance.BackColor = Color.Yellow;
				return;
			}
			if (!selected && amount <= decimal.Zero && !charge.Parent.PatientResponsability)
			{
				e.Appearance.BackColor = Color.Yellow;
			}
		}
		/// <summary>
		/// Totales
		/// </summary>
		private string FormatTotal(decimal sender) => ResourceStrings.GetString2(338751) + sender.ToString(ResourceStrings.GetString2(340957));
		private string FormatBalance(decimal sender) => ResourceStrings.GetString2(338803) + sender.ToString(ResourceStrings.GetString2(340957));
		/// <summary>
		/// The unboxing cast needs the column summary to hold a decimal; a null or other type
		/// throws.
		/// </summary>
		private void UpdateTotalLabel(object sender) => totalLabel.Text = FormatTotal((decimal)((GridView)sender).Columns[ResourceStrings.GetString2(170995)].SummaryItem.SummaryValue);
		private void UpdateBalanceLabel(object sender) => balanceLabel.Text = FormatBalance((decimal)((GridView)sender).Columns[ResourceStrings.GetString2(338830)].SummaryItem.SummaryValue);
		private void OnRowSelected(object sender, LIS.Express.Core.ExpressGridEditEntity.RowselectedEventArgs e)
		{
			var invoiceSelected = (e.RowCount == 1);
			// A single patient-responsible invoice row hides every column toggled below, whatever
			// the selection.
			var patientresp = invoiceList.GetRows().Any(t => t.PatientResponsability);
			UpdateTotalLabel(sender);
			chargeList.SetColumnsVisibility(!isEditAllowed && (e.RowCount >= 1) && !patientresp, new[] { ResourceStrings.GetString2(338847), ResourceStrings.GetString2(338896) });
			chargeList.SetColumnsVisibility(!isEditAllowed & invoiceSelected && !patientresp, new[] { ResourceStrings.GetString2(162639) });
			// With an empty ListDto the lifted comparison gives null != Coupon, which is true, so
			// this column can still show for one selected row.
			chargeList.SetColumnsVisibility(!isEditAllowed & invoiceSelected && (e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType != BillingCharge.Coupon && !patientresp, new[] { ResourceStrings.GetString2(323361) });
			// This column and the previous one exclude each other on whether the first charge is a
			// coupon.
			chargeList.SetColumnsVisibility(invoiceSelected && (e.ListDto.FirstOrDefault() as ChargeClientPatientDTO)?.ChargeType == BillingCharge.Coupon && !patientresp, new[] { ResourceStrings.GetString2(338933) });
		}
		private void SelectDocumentsClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			var invoices = invoiceList.GetRows().Select(x => x.InvoiceId);
			ExpressDocumentHelper.SelectOrdersDocuments(invoices, this, null);
			// Both grids are reset after document selection, so the next action starts with no
			// selection.
			invoiceGrid.UnSelectAllRow();
			chargeGrid.Clear();
		}
		private void RunChargeAction(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
		{
			// First throws when the charge list is empty; only the first charge is edited.
			var charge = chargeList.GetRows().First();
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
			bool res = false;
			switch (charge.ChargeType)
			{
				case BillingCharge.OrderEntry:
					res = OrderSelectionHelper.EditOrderEntryById(this, charge.ChargeId);
					break;
				case BillingCharge.AdditionalFee:
					res = OrderSelectionHelper.EditAdditionalFeeById(this, charge.ChargeId);
					break;
				case BillingCharge.Procedure:
					res = OrderSelectionHelper.EditProcedureById(this, charge.ChargeId);
					break;
				case BillingCharge.Record:
					res = OrderSelectionHelper.EditRecordById(this, charge.ChargeId);
					break;
				case BillingCharge.Organism:
					res = OrderSelectionHelper.EditOrganismById(this, charge.ChargeId);
					break;
				case BillingCharge.Sensitivity:
					res = OrderSelectionHelper.EditSensitivityById(this, charge.ChargeId);
					break;
				case BillingCharge.Coupon:
					res = OrderSelectionHelper.EditIdentifierById(this, charge.ChargeId);
					break;
				default:
					// No editor runs for other charge types, so the splash is closed here.
					SplashHelper.CloseSplash(true);
					break;
			}
			if (res)
			{
				invoiceList.ClearSelection6();
			}
		}
	}
}
