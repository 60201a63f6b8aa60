/*
 * Reorders the charges of the visible non-schedule invoice rows through a provider-created
 * service, and filters lists of selected invoice ids by how each invoice's charges are selected.
 * ContinueIfNotFaulted is shaped as a task continuation that runs the reorder only when the
 * preceding task did not fault. The two filters differ: one keeps ids with no charge filter, and
 * filtered ids only when some charge is selected. The other keeps ids whose charges are all
 * selected or none selected. Dispose stops the timer, cancels pending work and releases the id
 * collections.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.LIS.Environment;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace App.Billing {
	internal partial class InsuranceInvoiceForm : ScannerForm {
		//---------------------------------------------------------------------------------------
		//
		// METHODS
		//
		//---------------------------------------------------------------------------------------
		private void ContinueIfNotFaulted(Task previousTask) {
			if (previousTask.Status == TaskStatus.Faulted) {
				return;		
			}
			ReorderInvoiceCharges();
		}

		private void ReorderInvoiceCharges() {
			// The service is created per call and disposed when the using block ends.
			using (var currentProvider = GlobalConfiguration.Current.Services.Get<IProviderService>().Create<InvoiceInsuranceService>()) {
				var charges = invoiceInsurances.GetVisibleRows().Where(x => !x.IsSchedule).SelectMany(x => x.Charges);
				currentProvider.ReorderCharges(charges);
			}
		}
		
		private async Task<IEnumerable<int>> ReorderChargeIdsAsync(IEnumerable<int> selectedIds) {
			var newSelectedIndexes = new List<int>();
			var invoices = invoiceInsurances.GetVisibleRows().Where(w => !w.IsSchedule && selectedIds.Contains(w.Id)).OrderBy(x => x.Id).ToList();
			foreach (var selectedId in selectedIds) {
				// Ids with no charge filter are kept even when they have no visible row.
				if (!(await HasChargeFilter(selectedId))) {
					newSelectedIndexes.Add(selectedId);
					continue;
				}
				var invoice = invoices.FirstOrDefault(x => x.Id== selectedId);
				if (invoice == null) { continue; }
				if (invoice.Charges.Any(IsChargeSelected)) {
					newSelectedIndexes.Add(invoice.Id);
				}
			}

			return newSelectedIndexes;
		}
		
		#pragma warning disable CS1998
		
		private async Task<IEnumerable<int>> ReorderChargeIdsQueuedAsync(IEnumerable<int> selectedIds) {
			var selectedIndexesToKeep = new List<int>();
			// This query is deferred, so each FirstOrDefault below enumerates the visible rows
			// again.
			var invoices = invoiceInsurances.GetVisibleRows().Where(w => !w.IsSchedule && selectedIds.Contains(w.Id));
			foreach (var selectedId in selectedIds) {
				var invoice = invoices.FirstOrDefault(x => x.Id== selectedId);
				if (invoice == null) { continue; }
				var insuranceCharges = invoice.Charges.ToList();
				var allSelected = insuranceCharges.TrueForAll(IsChargeSelected);
				var isOneSelected = insuranceCharges.Any(IsChargeSelected);
				// With three charges, zero or three selected keeps the id and one or two drops it;
				// an invoice with no charges is kept, since TrueForAll is true on an empty list.
				if (allSelected || isOneSelected == false) {
					selectedIndexesToKeep.Add(invoice.Id);
				}
			}
			return selectedIndexesToKeep;
		}
		
		#pragma warning restore CS1998

		protected override void Dispose(bool disposing) {
			if (disposing) {
				components?.Dispose();
				refreshTimer?.Stop();
				refreshTimer?.Dispose();
			}
			// Cancellation and cleanup run whatever the disposing flag is.
			cancellation?.Cancel();
			billingState?.Dispose();
			ChargeIds?.Clear();
			ChargeIds = null;
			chargeIds?.Clear();
			chargeIds = null;
			pendingIds?.Clear();
			pendingIds = null;
			base.Dispose(disposing);
		}
	}
}
