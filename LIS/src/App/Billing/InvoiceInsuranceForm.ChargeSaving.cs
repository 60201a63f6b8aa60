/*
 * Saves charge assignments and status changes for the insurance invoice form, and loads charges
 * under their invoice rows. Saving first sends every charge key with the physician id. It then
 * sends type-two and type-eight charges as separate groups, keyed by the first charge's order id,
 * and only then stamps the physician onto each charge. Status changes run under a locked splash
 * form, then save and reprocess the affected orders before reloading.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Castle.Core.Internal;
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
	internal partial class InvoiceInsuranceForm : ScannerForm
	{
		#region Charges

		private async Task RefreshPendingInvoicesAsync(IEnumerable<int> chargeIds)
		{
			// An empty sequence returns without starting a background task.
			if (!chargeIds.Any())
			{
				return;
			}

			await Task.Run(() => new OrderRefresher { Form = this, OrderIds = chargeIds }.RefreshOrders());
		}

		private async Task SaveChargesAsync(List<ChargeInsuranceDTO> charges, OrderingPhysicianDTO physician)
		{
			await ProcessIdsAsync(charges.Select(GetChargeKey), physician.Id);

			var rangeCharges = charges.Where(IsChargeTypeTwo).ToList();
			// First() throws when charges is empty; this one order id keys both the range call and
			// the page call.
			var firstChargeId = charges.Select(GetOrderIdOfCharge).First();

			if (rangeCharges.Any())
			{
				await ProcessRangeAsync(firstChargeId, rangeCharges.Select(GetChargeNumber), physician.Id);
			}

			var pageCharges = charges.Where(IsChargeTypeEight).ToList();

			if (pageCharges.Any())
			{
				await ProcessPageAsync(firstChargeId, pageCharges.Select(GetChargeRef), physician.Id);
			}

			// The physician is set locally only after every awaited call above has finished.
			foreach (var charge in charges)
			{
				charge.OrderingPhysician = physician;
			}
		}

		private async Task SetChargeStatusAsync(BillingChargeStatus status)
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Locked);

			// Distinct keeps each id once even when several rows yield the same value, so each is
			// saved and reprocessed once.
			var chargeIds = chargeInsurances.GetRows().Select(DelegateCache.Instance.GetChargeOrderId3).Distinct().ToList();
			var selectedIds = chargeInsurances.GetRowIds().ToList();

			await SetChargeStatusAsync(selectedIds, status);
			await SaveChargeIdsAsync(chargeIds);
			await ReprocessInvoicesAsync(chargeIds);

			ReloadAll();
			SplashHelper.CloseSplash(true);
		}

		#endregion

		#region Sample Aggregate

		/// <summary>
		/// Loads the charges of the given invoices into their invoice insurances and refreshes the grid.
		/// </summary>
		private async Task GetChargesAsync(IList<int> invoiceIds)
		{
			var charges = await LoadChargesAsync(invoiceIds, false);

			if (invoiceIds.Any())
			{
				foreach (var id in invoiceIds)
				{
					// Only visible rows are searched, so an invoice that is not visible gets no
					// charges attached.
					var parent = invoiceInsurances.GetVisibleRows()?.Where(s => s.OrderRequisitionId == id).FirstOrDefault();

					if (parent != null)
					{
						parent.Charges = charges.Where(s => s.OrderRequisitionId == id).ToList();

						// Each charge gets a back-reference to its parent row.
						parent.Charges.ToList().ForEach(s => s.Parent = parent);

						parent.JobStatus = OrderRequisitionStatus.Deleted;

						parent.LoadCharges = true;
					}
				}

				InvokeOnUiThread3(new Action(RefreshGrid));
			}
		}

		#endregion
	}
}
