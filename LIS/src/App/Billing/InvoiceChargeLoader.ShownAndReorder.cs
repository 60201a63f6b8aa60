/*
 * Partial form code that disposes the loader's resources, opens charge edit dialogs from menu
 * clicks, replays the current grid selections when the form is shown, and sends total-operation
 * charges to an InvoiceClientService for reordering. Both menu handlers call RefreshInvoiceGrid
 * after editing. The async helpers read the visible grid rows and share selectedIds and
 * expandedIds. They also share loadCancellation, so cancelling it in Dispose stops any helper that
 * has not started yet.
 */
#region Usings

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Alerter;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraTab;
using LIS.Express.Core.ExpressGridEditEntity;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using Task = System.Threading.Tasks.Task;

#endregion

namespace App.Billing
{
	internal partial class InvoiceChargeLoader : ScannerForm
	{
		#region [PRIVATE FUNCTIONS]

		/// <summary>
		/// Components and the refresh timer are released only when disposing is true. Cancellation,
		/// clearing the id lists and disposing the change tracker run on both paths. Cancellation
		/// is signalled before the lists are cleared and set to null.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				components?.Dispose();

				refreshTimer?.Stop();
				refreshTimer?.Dispose();
			}

			closeCancellation?.Cancel();
			loadCancellation?.Cancel();

			selectedIds?.Clear();
			selectedIds = null;

			changeTracker?.Dispose();

			ChargeIds?.Clear();
			ChargeIds = null;

			expandedIds?.Clear();
			expandedIds = null;

			base.Dispose(disposing);
		}

		private void ChargeItemClick(object sender, ItemClickEventArgs e)
		{
			// Single throws unless exactly one charge row is returned, so the handler needs one
			// charge in the filter grid.
			var charge = chargeFilters.GetRows().Single();

			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725),
				ResourceStrings.GetString2(339035), false, true, ParentFormState.Unlocked);
			var reOrdered = OrderSelectionHelper.EditBillingCharge(this, charge.ChargeType, charge.ChargeId,
				BillingType.Clinical);
			RefreshInvoiceGrid();
		}

		private void EditChargeClick(object sender, ItemClickEventArgs e)
		{
			var chargeHeld = chargeFilters.GetRows().Single();

			// A charge id of zero returns before the splash is shown, so no splash is left open.
			if (chargeHeld.ChargeId == 0)
				return;

			SplashHelper.ShowSplashForm(ParentForm, true, true, ResourceStrings.GetString2(14725),
				ResourceStrings.GetString2(339080), false, true, ParentFormState.Unlocked);

			using (var chargViewModel = new BillingRuleEditForm(chargeHeld.ChargeId))
			{
				// The splash closes once the edit form is constructed, before the dialog is shown.
				SplashHelper.CloseSplash(true);

				var result = WinFormsHelpers.ShowDialogTracked(chargViewModel, ParentForm);

				// The grid reloads only when the edit form reports a change, so cancelling the
				// dialog keeps the current rows.
				if (chargViewModel.Updated)
					RefreshInvoiceGrid();
			}
		}

		private async void OnShownAsync(object sender, EventArgs e)
		{
			NotifyRowSelected();
		}

		/// <summary>
		/// Each grid's handler receives the selected row count and all of that grid's rows, with no
		/// sender.
		/// </summary>
		private void NotifyRowSelected()
		{
			var invoiceRowId = invoiceClientPatients.GetSelectedCount();
			var invoices = invoiceClientPatients.GetRows();
			FillBillingGrid(invoiceClientPatients.GetGridView(),
				new RowselectedEventArgs(null, invoiceRowId, invoices));

			var chargeRowId = chargeFilters.GetSelectedCount();
			var charges = chargeFilters.GetRows();
			OnGridRowSelected(chargeFilters.GetGridView(),
				new RowselectedEventArgs(null, chargeRowId, charges));
		}

		private void OnReorderCompleted(Task t)
		{
			// Only a faulted task is skipped, so a cancelled or completed task still triggers the
			// reorder.
			if (t.Status == TaskStatus.Faulted) return;
			ReorderCharges();
		}

		private void ReorderCharges()
		{
			using (var serviceInvoiceClient = GlobalConfiguration.Current.Services
				       .Get<IProviderService>().Create<InvoiceClientService>())
			{
				var invoiceClientPatients = this.invoiceClientPatients.GetVisibleRows();

				// Charges are flattened from total-operation invoice rows only, and charges with
				// an id of zero or less are dropped.
				var charges = invoiceClientPatients.Where(x => x.IsTotalOperationCharge).SelectMany(x =>
					x.Charges.Where(c => c.ChargeId > 0));

				serviceInvoiceClient.ReorderCharges(charges);
			}
		}

		public void ReorderChargesAsync(CancellationToken cancelPendingCharges)
		{
			var task = Task.Run(async () =>
			{
				var processing = ProcessTask();

				// Wait(token) throws OperationCanceledException when the token fires. That stops
				// only the wait, and the service call inside ProcessTask still runs.
				processing.Wait(cancelPendingCharges);
			});
		}

		private void ApplyChargeGroups(Dictionary<int, List<ChargeClientPatientDTO>> modifiedRules)
		{
			InvokeOnUiThread3(() =>
			{
				var billingRules = modifiedRules
					.SelectMany(rule => rule.Value)
					.Distinct().ToList();
			});
		}

		public void RefreshChargesAsync(CancellationToken cancelPendingCharges)
		{
		}

		#endregion

		#region Task  async/await

		/// <summary>
		/// The result holds the ids of positive-id visible charges whose parent invoice is in
		/// invoiceIds, or an empty list if none match. If loadCancellation is already cancelled,
		/// the work never starts and awaiting it throws.
		/// </summary>
		private async Task<IEnumerable<int>> LoadIdsAsync(IEnumerable<int> invoiceIds)
		{
#pragma warning disable CA2012
			return await Task.Run(() =>
			{
				var charges = chargeFilters.GetVisibleRows()
					.Where(x => invoiceIds.Any(y => y == x.Parent.InvoiceId) && x.ChargeId > 0).Select(x => x.ChargeId)
					.ToList();

				return charges.Any() ? new List<int>(charges) : new List<int>();
			}, loadCancellation.Token);
#pragma warning restore CA2012
		}

		private async Task ApplyExpandedIdsAsync(IEnumerable<int> invoiceIds)
		{
#pragma warning disable CA2012

			await Task.Run(() =>
			{
				var selectedChargeIds = expandedIds.Select(x => x);
				// The current selection is copied before clearing, so new invoices can be told
				// apart. For example, with selection {5} and invoiceIds {5, 7}, only invoice 7 is
				// treated as new. Its charge ids go to expandedIds, and the selection becomes {5,
				// 7}.
				var selectedInvoiceIds = selectedIds.Select(x => x).ToList();

				expandedIds.Clear();
				selectedIds.Clear();

				// With no invoice ids, both lists stay empty after the clear.
				if (invoiceIds.Any())
				{
					var invoiceIdsSelectedCopy = (from invId in invoiceIds
						where !selectedInvoiceIds.Contains(invId) && invId > 0
						select invId).ToList();

					var chargesInInvoice =
						from charge in chargeFilters.GetVisibleRows()
						where invoiceIdsSelectedCopy.Any(y => y == charge.Parent.InvoiceId)
						select charge.ChargeId;

					if (chargesInInvoice.Any())
						expandedIds.AddRange(chargesInInvoice);

					selectedIds.AddRange(invoiceIds);
				}
			}, loadCancellation.Token).ConfigureAwait(false);
#pragma warning restore CA2012
		}

		private async Task ProcessTask()
		{
			using (var serviceInvoiceClient = GlobalConfiguration.Current.Services
				       .Get<IProviderService>().Create<InvoiceClientService>())
			{
				// Unlike ReorderCharges, this takes total-operation rows straight from the charge
				// grid and does not filter out zero charge ids.
				var chargeClientPatients = chargeFilters.GetVisibleRows().Where(x => x.IsTotalOperationCharge);

				serviceInvoiceClient.ReorderCharges(chargeClientPatients);
			}
		}

		#endregion
	}
}
