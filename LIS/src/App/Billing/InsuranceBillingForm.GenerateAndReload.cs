/*
 * Refreshes, generates, reloads and lists invoice charges for the billing form. DeferredRefresh
 * refreshes one invoice's rows and then processes it on a worker thread. ReloadInvoicesAsync saves
 * system-billed invoices, refetches all the given invoices, rebinds them, clears the charge grids
 * and starts progress. BuildChargeStatusAsync lists the charges of the selected invoices, filters
 * them and sorts them by status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
		private async void DeferredRefresh(int invoiceId)
		{
            // Invoices without insurance are ignored, so nothing is refreshed or processed for
            // them.
            if (HasInsuranceFor(invoiceId))
            {
                await RefreshRowsAsync(new[] { invoiceId });
                await RefreshRowAsync(invoiceId);
                // Processing runs on a worker thread, so ProcessInvoicesAsync must not touch grid
                // controls directly.
                await Task.Run(() => 
                {
                    // Wait blocks the worker thread until processing ends, so the awaited task
                    // finishes only after processing is done.
                    ProcessInvoicesAsync(new List<int>() { invoiceId }).Wait();
                });
            }
        }

        private static async Task GenerateChargesAsync(IEnumerable<int> orderIds)
        {
            // Charge creation runs on a worker thread, so the caller's thread stays free while it
            // runs.
            await Task.Run(() => new ChargeCreator { OrderIds = orderIds }.CreateChargesBySp());
        }

		private async Task ReloadInvoicesAsync(IList<InvoiceInsuranceDTO> insurances)
		{
			var invoiceIds = insurances.Select(s => s.Id).ToList();
			// Only system-billed invoices are saved, but all ids are refetched and passed to
			// StartProgress.
			var systemInvoices = insurances.Where(s => s.IsSystemBilling).ToList();
			if (systemInvoices.Any())
				await Task.Run(() => SaveInvoicesAsync(systemInvoices));
			var invoceList = await FetchInvoiceInsurancesAsync(invoiceIds);
            invoiceInsurances.BindRows(invoceList);
            chargeGrid.UnSelectAllRow();
			chargeGrid2.Clear();
			StartProgress(invoiceIds);
		}

		protected async Task BuildChargeStatusAsync(bool runBackground)
		{
			var invoices = invoiceInsurances.GetVisibleRows();
			// Only charges of selected invoices are listed; with none selected the list is empty
			// and IsEditing is false.
			var charges = invoices.Where(invoice => invoice.IsSelected).SelectMany(invoice => invoice.Charges).ToList();

			chargeInsurances.BindRows(charges);
			chargeInsurances.AddFilters(new Func<ChargeInsuranceDTO, bool>[] { chargeFilter });
			chargeInsurances.IsEditing = invoices.Any(invoice => invoice.IsSelected);
			if (runBackground)
				await Task.Run(() => RefreshInsuranceData());
			chargeGrid2.Editable = false;
			// The status property path is used both as the sort key and inside the filter
			// expression.
			var statusString = ExpressionHelper.GetExpressionPath<ChargeInsuranceDTO, string>(charge => charge.Status);
			// The filter text joins resource strings around the status path and the uppercase
			// Pending status name.
			var statusFilterString = string.Concat(ResourceStrings.GetString2(263271), statusString, ResourceStrings.GetString2(338740), BillingChargeStatus.Pending.ToString().ToUpper(), ResourceStrings.GetString2(329880));
			chargeInsurances.SortBy(statusString, statusFilterString);
			chargeGrid2.UnSelectAllRow();
		}
	}
}
