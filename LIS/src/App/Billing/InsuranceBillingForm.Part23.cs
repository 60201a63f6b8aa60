/*
 * Implements insurance billing actions on the invoice and charge grids: regenerating charges and
 * setting their status, attaching fetched charges to invoice rows, and refreshing after case
 * linking, document selection or patient selection. Each action takes the invoice row ids, shows a
 * splash form while it works, reloads charges through SelectChargesAsync and then closes the
 * splash.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using DevExpress.XtraSplashScreen;
using LIS.Express.Helpers;
using MIVITIX.Core.BusinessLogic.Services.Billing.Charges;
using MIVITIX.Core.BusinessLogic.Services.Billing.OrderEntry;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Charges;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
	/// <summary>
	/// Creates charges for every invoice row, then sets the status on the charge rows. Charge ids
	/// are read before creation, so only charges already in the grid get the new status.
	/// </summary>
	private async Task UpdateChargeStatusAsync(BillingChargeStatus chargeStatus)
	{
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(245014), false, true, ParentFormState.Unlocked);
		using (ChargeService chargeManager = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<ChargeService>())
		{
			using (BillingOrderService billingStatusService = GlobalConfiguration.Current.Services.Get<MIVITIX.Core.BusinessLogic.Interfaces.IProviderService>().Create<BillingOrderService>())
			{
				// Both id lists are read on the calling thread before Task.Run, so the background
				// work never touches the grid controls.
				List<int> billingIds = this.invoiceInsurances.GetRowIds().ToList();
				List<int> chargeIds = this.chargeInsurances.GetRowIds().ToList();
				// One stored-procedure call per invoice id rather than one batch call.
				await Task.Run(delegate
				{
					foreach (int invoiceId in billingIds)
					{
						chargeManager.CreateChargeBySp(new[] { invoiceId });
					}
				});
				await Task.Run(delegate
				{
					foreach (int chargeId in chargeIds)
					{
						chargeManager.UpdateStatus(new[] { chargeId }, chargeStatus);
					}
				});
				// Reloads charges for the same invoices, then reapplies the grid filters so the
				// new statuses show.
				await this.SelectChargesAsync(billingIds, false);
				this.ApplyFilters();
				SplashHelper.CloseSplash(true);
			}
		}
	}

	/// <summary>
	/// Fetches charges once for all ids, then gives each matching invoice the charges with its
	/// ClientId. For example, an invoice with ClientId 7 gets every fetched charge whose ClientId
	/// is 7, each stamped with that invoice's Id.
	/// </summary>
	private async Task LoadInsuranceChargesAsync(IList<int> invoiceIds)
	{
		IList<ChargeInsuranceDTO> charges = await this.FetchChargesAsync(invoiceIds, false);
		// An empty id list skips the row updates and the refresh.
		if (invoiceIds.Any())
		{
			foreach (int invoiceId in invoiceIds)
			{
				// Rows are matched on ReceiptId, and only among visible rows; filtered-out rows
				// are left unchanged.
				InvoiceInsuranceDTO invoice = this.invoiceInsurances.GetVisibleRows()?.Where(iv => iv.ReceiptId == invoiceId).FirstOrDefault();
				if (invoice != null)
				{
					invoice.Charges = charges.Where((ChargeInsuranceDTO ch) => ch.ClientId == invoice.ClientId).ToList();
					invoice.Charges.ToList().ForEach( delegate(ChargeInsuranceDTO c)
					{
						c.InvoiceId = invoice.Id;
					});
					invoice.JobStatus = OrderRequisitionStatus.Created;
					invoice.LoadCharges = true;
				}
			}
			this.InvokeOnUiThread3(delegate
			{
				this.RefreshData();
			});
		}
	}

	/// <summary>
	/// Case linking runs first; the splash is shown only for the reload that follows.
	/// </summary>
	private async void OnLinkCasesClick()
	{
		List<int> list = this.invoiceInsurances.GetRowIds().ToList();
		await CaseLinkHelpers.LinkOrderCasesAsync(this, list.ToArray());
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
		await this.SelectChargesAsync(list, false);
		this.chargeGrid.UnSelectAllRow();
		this.chargeGrid2.Clear();
		SplashHelper.CloseSplash(true);
	}

	private async void OnSelectDocumentsClick()
	{
		List<int> list = this.invoiceInsurances.GetRowIds().ToList();
		ExpressDocumentHelper.SelectOrdersDocuments(list, this, null);
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
		await this.SelectChargesAsync(list, false);
		this.chargeGrid.UnSelectAllRow();
		this.chargeGrid2.Clear();
		SplashHelper.CloseSplash(true);
	}

	private async void OnEditPatientSelectionClick()
	{
		List<int> orderIds = this.invoiceInsurances.GetRowIds().ToList();
		HashSet<int> value = new HashSet<int>(this.invoiceInsurances.GetRows().Select((InvoiceInsuranceDTO x) => x.Id));
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(111658), false, true, ParentFormState.Unlocked);
		OrderSelectionHelper.EditPatientSelection(this, value);
		// Shows the splash again without the second message while charges reload.
		SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Unlocked);
		await this.SelectChargesAsync(orderIds, false);
		this.chargeGrid.UnSelectAllRow();
		this.chargeGrid2.Clear();
		SplashHelper.CloseSplash(true);
	}
    }
}
