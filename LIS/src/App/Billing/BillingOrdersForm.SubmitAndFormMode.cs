/*
 * Checks a billing update request and loads billing orders into the form's grid with payer
 * details. FetchOrdersAsync starts the order query and the payer-info query together, waits for
 * both, then writes payer fields onto each order. ProcessOrdersAsync binds those orders to
 * orderList and hooks up the comment button. LoadAndSelectOrdersAsync passes the same rows to a
 * context that selects them. ValidateAndSubmitAsync checks the request only in Update mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class BillingOrdersForm : ScannerForm
	{
		/// <summary>
		/// Returns true when submission may go ahead. In Update mode the bill type must be present
		/// and active, and the payer is optional but must be active if given. Otherwise it shows a
		/// message and returns false.
		/// </summary>
		private async Task<bool> ValidateAndSubmitAsync(BillingRequest selection)
		{
			if (selection.BillingModeSelected != BillingUpdateMode.Update)
			{
				return true;
			}
			// Without a BillTypeId the active check is skipped and validation fails.
			bool billTypeValid = selection.BillTypeId.HasValue && await Task.Run(() => IsBillTypeActive(selection.BillTypeId.Value));
			bool payerValid = !selection.PayerId.HasValue || await Task.Run(() => IsPayerActive(selection.PayerId.Value));
			if (billTypeValid && payerValid)
			{
				return true;
			}
			MessageDialogs.ShowMessage(Resources.BillTypeAndPayerWithoutUpdate, ReviewStage.Submitted, MessageBoxButtons.OK, "", this);
			return false;
		}

		private async Task ProcessOrdersAsync(IEnumerable<int> orderIds, bool addSameItem)
		{
			IList<BillingOrderSearchDTO> orders = await Task.Run(() => FetchOrdersAsync(orderIds.ToList()));
			orderList.BindRows(orders);
			ConfigureCommentButton();
			commentButton.AfterSave += OnCommentChangedAsync;
			if (addSameItem)
			{
				billToControl.AddItemSame();
			}
		}

		private async Task LoadAndSelectOrdersAsync(IEnumerable<int> orderIds)
		{
			OrderLoadContext context = new OrderLoadContext();
			context.Form = this;
			context.SelectedIds = orderIds.ToList();
			context.Rows = await FetchOrdersAsync(context.SelectedIds.ToList());
			InvokeOnUiThread3(context.SelectAllRows);
		}

		private async Task ApplyFormModeAsync(FormEnum mode)
		{
			await gridEdit.BuildLayoutAsync(mode);
		}

		private async Task<IList<BillingOrderSearchDTO>> FetchOrdersAsync(IList<int> orderIds)
		{
			// Both queries start before either is awaited, so they run at the same time.
			Task<List<BillingOrderSearchDTO>> ordersTask = FetchOrdersInBackground(orderIds);
			Task<IList<BillTypePayerInfoDTO>> payerInfoTask = FetchPayerInfoInBackground(orderIds);
			IList<BillingOrderSearchDTO> orders = await ordersTask;
			IList<BillTypePayerInfoDTO> payerInfos = await payerInfoTask;
			PayerGroup2<int, string>[] payerGroups = payerInfos
				.GroupBy<BillTypePayerInfoDTO, int>(Selectors.Instance.GetPayerId)
				.Select<IGrouping<int, BillTypePayerInfoDTO>, PayerGroup2<int, string>>(Selectors.Instance.GroupPayersByOrder)
				.ToArray();
			foreach (BillingOrderSearchDTO order in orders)
			{
				OrderPayerContext context = new OrderPayerContext();
				context.Criteria = order;
				// Payer2 comes from the first payer group the order matches, or null when none
				// matches.
				context.Criteria.Payer2 = payerGroups.FirstOrDefault(context.MatchesPatient)?.PatientBillingInfo;
				List<BillTypePayerInfoDTO> payers = payerInfos.Where(context.MatchesPatientInfo).ToList();
				int count = payers.Count();
				// Each matching payer fills InsuranceId, InsuranceId2 and InsuranceId3 in order,
				// using Payer when PayerId has a value and BillType otherwise. For example, two
				// matches leave InsuranceId3 empty.
				context.Criteria.InsuranceId = ((count >= 1) ? (payers[0].PayerId.HasValue ? payers[0].Payer : payers[0].BillType) : string.Empty);
				context.Criteria.InsuranceId2 = ((count >= 2) ? (payers[1].PayerId.HasValue ? payers[1].Payer : payers[1].BillType) : string.Empty);
				context.Criteria.InsuranceId3 = ((count >= 3) ? (payers[2].PayerId.HasValue ? payers[2].Payer : payers[2].BillType) : string.Empty);
			}
			return orders;
		}
	}
}
