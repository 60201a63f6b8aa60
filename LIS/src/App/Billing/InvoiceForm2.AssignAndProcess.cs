/*
 * Loads charges and invoices into this form's invoices grid. Charges are fetched once for every
 * row id and then split among the visible invoices. Single orders are reloaded and logged,
 * requisition status is polled, and fetched invoices are bound before loading starts for their
 * ids.
 */
using DevExpress.XtraSplashScreen;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing
{
	internal partial class InvoiceForm2 : ScannerForm
	{
		#region Methods
		#region Charges

		private async void AssignChargesToInvoices()
		{
			// Returns early while a load is running, so no splash or second charge fetch overlaps
			// it.
			if (this.IsLoading)
			{
				return;
			}
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			// Takes all row ids, not only visible ones, so one fetch covers every invoice.
			List<int> ids = this.invoices.GetRowIds().ToList();
			IList<ChargeClientPatientDTO> charges = await this.LoadChargesAsync(ids, false);
			foreach (InvoiceClientPatientDTO invoice in this.invoices.GetVisibleRows().ToList())
			{
				// Uses a new filter per invoice, so MatchesChargeOrder tests each charge against
				// that invoice alone. Charges that match no visible invoice are not assigned.
				ChargeOrderIdFilter filter = new ChargeOrderIdFilter();
				filter.InvoiceClientPatient = invoice;
				filter.InvoiceClientPatient.Charges = charges.Where(filter.MatchesChargeOrder).ToList();
			}
			this.LoadSelectedCharges();
			SplashHelper.CloseSplash(true);
		}

		private async void ReleaseAndRefreshOrder(int chargeId)
		{
			InfoLogWriter logWriter = new InfoLogWriter();
			logWriter.OrderId = chargeId;
			// Orders with no invoice are skipped before any reload or logging.
			if (!this.HasInvoice(logWriter.OrderId))
			{
				return;
			}
			await this.LoadClientPatientInvoicesIdsAsync(new int[] { logWriter.OrderId });
			await this.RefreshForPatientAsync(logWriter.OrderId);
			await Task.Run(new Action(logWriter.LogOrderInfo));
		}

		private async void ProcessSelectedInvoices()
		{
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, false, ParentFormState.Locked);
			int[] ids = this.invoices.GetRows().Select(DelegateCache.Instance.GetInvoiceIdNumber).ToArray();
			await this.LoadInvoiceClientPatientsIdsAsync(ids);
			SplashHelper.CloseSplash(true);
		}

		private async Task<bool> WaitForRequisitionStatusAsync(int chargeId)
		{
			bool statusReached = false;
			int attempt = 0;
			// Tries at most 10 times and waits 5 seconds after each miss, so a failure takes about
			// 50 seconds. A status equal to the enum's default counts as not reached.
			while (!statusReached && attempt != 10)
			{
				attempt++;
				OrderRequisitionStatus status = await this.GetRequisitionStatusAsync(chargeId);
				statusReached = status != default(OrderRequisitionStatus);
				if (!statusReached)
				{
					await Task.Delay(TimeSpan.FromMilliseconds(5000));
				}
			}
			return statusReached;
		}

		private async Task LoadInvoiceAsync(int invoiceId)
		{
			this.invoiceId = invoiceId;
			List<InvoiceClientPatientDTO> result = await this.FetchInvoicesAsync(invoiceId);
			this.invoices.BindRows(result);
			List<int> ids = result.Select(DelegateCache.Instance.GetLisId).ToList();
			this.BeginLoading(ids, false);
		}
		#endregion
		#endregion
	}
}
