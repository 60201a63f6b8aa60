/*
 * Refreshes the form's invoice grid from id lists while a locked splash form covers the form.
 * DoRefreshData caps the ids at MaxGridRows and drops ids that come back with order messages. It
 * then runs the query on worker threads and appends the loaded invoices. ReloadInvoices filters
 * the grid by order ids and adds freshly loaded invoices.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevExpress.XtraSplashScreen;
using LIS.Properties;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
	internal partial class InvoiceForm3
	{
		#region Methods

		/// <summary>
		/// Polls at most 10 times and waits 5 seconds after each miss, the last one included, so an
		/// order that is never approved returns false after about 50 seconds plus fetch time.
		/// </summary>
		private async Task<bool> WaitForOrderApprovalAsync(int id)
		{
			bool isApproved = false;
			int attempt = 0;
			while (!isApproved && attempt < 10)
			{
				attempt++;
				OrderRequisitionStatus status = await Task.Run(new GetOrderStatusClosure { OrderId = id }.FetchOrderStatus);
				isApproved = status != default(OrderRequisitionStatus);
				if (!isApproved)
				{
					await Task.Delay(TimeSpan.FromMilliseconds(5000));
				}
			}
			return isApproved;
		}

		private async void ReloadInvoices(IList<int> ids)
		{
			var filter = new PatientIdListFilter { OrderIds = ids };
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), ResourceStrings.GetString2(408951), false, false, ParentFormState.Locked);
			IList<InvoiceClientPatientDTO> invoices = await LoadInvoicesAsync(filter.OrderIds);
			// The grid is filtered against the order ids before the new invoices are added.
			invoiceGrid.FilterRows(filter.MatchesPatientInvoice);
			invoiceGrid.AddRange(invoices);
			CheckConcurrency(invoices.ToList());
			ApplyMissingTypeFilter();
			SplashHelper.CloseSplash(true);
		}

		private async Task DoRefreshData(bool isClearData, IEnumerable<int> ids = null)
		{
			var query = new InvoiceQueryRunner { Owner = this };
			SplashHelper.ShowSplashForm(this, true, true, ResourceStrings.GetString2(14725), null, false, true, ParentFormState.Locked);
			query.PatientIds = ids.ToList();
			if (query.PatientIds.Count > MaxGridRows)
			{
				int amountOfOverLimit = MaxGridRows;
				// With a MaxGridRows of 1000 and 1200 ids, the dialog reports 200 and the first
				// 1000 ids are kept, in ids as well, so the order ids use the capped list.
				int exceededElementAmount = query.PatientIds.Count - amountOfOverLimit;
				Form parentForm = this;
				var result = MessageDialogs.ShowMessage(string.Format(Resources.ElementAmountRestriction1000, exceededElementAmount), ReviewStage.Approved, MessageBoxButtons.OK, string.Empty, parentForm);
				var newIds = query.PatientIds.Take(amountOfOverLimit);
				ids = newIds.ToList();
				query.PatientIds = ids.ToList();
			}
			Dictionary<int, string> validInvoiceFilter = await LoadOrderMessagesAsync(ids);
			query.OrderIds = ids.ToList();
			if (validInvoiceFilter.Any())
			{
				var invalidIds = validInvoiceFilter.Keys.Distinct();
				// Ids keyed in the returned messages are left out of the order query and shown in
				// an alert.
				query.OrderIds = ids.Except(invalidIds).ToList();
				ShowOrderConcurrenceAlert(validInvoiceFilter);
			}
			await Task.Run(() => query.QueryOrderIds());
			// With no order ids left, the splash closes and the grid and charge editor stay
			// unchanged.
			if (!query.OrderIds.Any())
			{
				SplashHelper.CloseSplash(true);
				return;
			}
			actionButton.Visible = !isClearData;
			loadedCount = 0;
			IList<InvoiceClientPatientDTO> dataSource = await Task.Run(() => query.LoadInvoicesAsync());
			SplashHelper.CloseSplash(true);
			invoiceGrid.AddRange(dataSource);
			ApplyMissingTypeFilter();
			chargeEditEntity.UnSelectAllRow();
			chargeEditGrid.Clear();
			StartReorderProgress(query.PatientIds);
		}

		#endregion Methods
	}
}
