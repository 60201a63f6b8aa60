/*
 * Handles disposal and toolbar actions for the invoice form. Disposal releases its data sources
 * and helpers and detaches the grid handlers. The actions open the comments dialog for the listed
 * client invoices, or edit the single charge row's billing charge or rule and then reload or
 * refresh the invoices. Helpers filter invoice rows by selected charge ids, re-raise the selection
 * handlers for both grids, and send the charges of visible invoices to a service for reordering. A
 * concurrence alert is also built and shown on the UI thread.
 */
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraSplashScreen;
using LIS.Express.Controls.ButtonComments;
using LIS.Express.Core.ExpressGridEditEntity;
using LIS.Express.ViewModels.InternalComments;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;

namespace App.Billing
{
	internal partial class InvoiceForm : ScannerForm
	{
		#region Methods

		#region DevExpress Events

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();
				backgroundRunner?.Dispose();
				SelectedChargeIds?.Clear();
				alertDispatcher?.Dispose();
				// Detaching these handlers stops the grids from holding a reference to the form
				// after it is disposed.
				chargeGrid.ValueChanged -= OnMissingTypeChanged;
				chargeGrid2.ValueChanged -= OnMissingTypeChanged;
				invoiceSource?.Dispose();
				chargeSource?.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Action Events

		private void ShowCommentsDialog(object sender, ItemClickEventArgs e)
		{
			IEnumerable<int> clientInvoicesIds = invoiceSource.GetRowIds();

			// If there are no invoice rows, no splash and no dialog appear.
			if (!clientInvoicesIds.Any())
			{
				return;
			}

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(273647), false, false, ParentFormState.Unlocked);

			using (var form = new CommentDialog())
			{
				form.SetCommentType(TypeComment.TabComment);
				form.LoadForLocation<OrderInternalCommentDTO, OrderInternalCommentGridDTO>(LocationType.ClientInvoice, ResourceStrings.GetString2(310034));
				form.SetSelectedIds(clientInvoicesIds);

				// The splash closes after the dialog is loaded and before it is shown, because the
				// modal call blocks until the dialog closes.
				SplashHelper.CloseSplash(true);
				WinFormsHelpers.ShowDialogTracked(form, this);
			}
		}

		private void EditBillableCharge(object sender, ItemClickEventArgs e)
		{
			// Single throws unless GetRows yields exactly one charge, so this action needs exactly
			// one charge row.
			var chargeClients = chargeSource.GetRows().Single();

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339035), false, true, ParentFormState.Unlocked);

			OrderSelectionHelper.EditBillingCharge(this, chargeClients.ChargeType, chargeClients.ChargeId, BillingType.Invoice);

			// After the edit, the invoices are reloaded using the ids of the rows that are
			// currently visible.
			var invoiceIds = invoiceSource.GetVisibleRows().Select(x => x.InvoiceId).ToList();

			LoadInvoicesByChargesAsync(invoiceIds);
		}

		private void EditSelectedCharge(object sender, ItemClickEventArgs e)
		{
			var charge = chargeSource.GetRows().Single();

			// A charge whose id is 0 is skipped, with no splash and no dialog.
			if (charge.ChargeId == 0)
			{
				return;
			}

			SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(339080), false, true, ParentFormState.Unlocked);

			using (var form = new BillingRuleEditForm(charge.ChargeId))
			{
				SplashHelper.CloseSplash(true);
				var result = WinFormsHelpers.ShowDialogTracked(form, ParentForm);

				// The view is refreshed only when the rule form reports a change.
				if (form.Updated)
				{
					RefreshView(true, true);
				}
			}
		}

		#endregion

		#region Load Methods

		private void SetInvoiceIds(IEnumerable<int> ids)
		{
			var filter = new ChargesFilter { SelectedIds = ids };
			// Only invoice rows for which HasSelectedCharges accepts the given ids stay in the
			// grid.
			invoiceSource.FilterRows(new Predicate<InvoiceClientPatientDTO>(filter.HasSelectedCharges));
		}

		private void NotifySelectionChanged()
		{
			int invoiceRowIndex = invoiceSource.GetSelectedCount();
			IEnumerable<InvoiceClientPatientDTO> invoices = invoiceSource.GetRows();
			// The selected count is passed in the index argument, together with all rows, so both
			// handlers recompute their state from the current grids.
			OnInvoiceRowSelected(invoiceSource.GetGridView(), new RowselectedEventArgs(null, invoiceRowIndex, invoices));

			int chargeRowIndex = chargeSource.GetSelectedCount();
			IEnumerable<ChargeClientPatientDTO> charges = chargeSource.GetRows();
			OnRowSelectionChanged(chargeSource.GetGridView(), new RowselectedEventArgs(null, chargeRowIndex, charges));
		}

		private void ReorderChargesForPatient()
		{
			using (var service = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoicePatientService>())
			{
				// Only invoices whose charges are loaded contribute, and their charges are
				// flattened in visible-row order into one sequence for the service.
				var charges = invoiceSource.GetVisibleRows()
					.Where(DelegateCache.Instance.HasChargesLoaded)
					.SelectMany(DelegateCache.Instance.GetChargesEnumerable);

				service.ReorderCharges(charges);
			}
		}

		#endregion

		/// <summary>
		/// Show a window which tells how many orders won't be able to be invoiced
		/// </summary>
		/// <param name="ordersWithConcurrence"></param>
		private void ShowConcurrenceAlert(Dictionary<int, string> ordersWithConcurrence)
		{
			IEnumerable<int> invoiceIds = ordersWithConcurrence.Keys.Distinct();
			// Each entry is formatted into one line, and identical lines are merged. For example,
			// two orders with different text give two lines joined by newlines.
			var lines = ordersWithConcurrence.Select(x => string.Format(LIS.Properties.Resources.InvoicesWithinDeals, x.Key, x.Value, Environment.NewLine)).Distinct().ToList();
			var details = string.Join(Environment.NewLine, lines);
			// The count in the header is the number of distinct order keys, for example 2 for two
			// entries.
			var message = string.Format(LIS.Properties.Resources.OrderConcurrenceAlert, invoiceIds.Count()) + Environment.NewLine + details;

			// The text is built on the calling thread, and only the message box is marshalled onto
			// the UI thread.
			InvokeOnUiThread3(new Action(() =>
			{
				MessageDialogs.ShowMessage(message, ReviewStage.Approved, System.Windows.Forms.MessageBoxButtons.OK, "", this);
			}));
		}

		#endregion
	}
}
