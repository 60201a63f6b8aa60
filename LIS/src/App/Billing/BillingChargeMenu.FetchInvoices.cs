/*
 * Loads invoices for a set of ids and enriches them with related data, starting the loads
 * concurrently and awaiting them together. One variant attaches to each invoice the charges whose
 * order matches it. The other two put on every invoice a single joined list of case codes. When
 * persisting is requested, pending order status is set only after the enrichment is done.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
	internal partial class BillingChargeMenu : ScannerForm
	{
		private async Task<IList<InvoiceClientPatientDTO>> FetchInvoicesWithChargesAsync(IList<int> invoiceIds, bool shouldPersist)
		{
			// All three loads are started before the first await so they run concurrently, and
			// each is awaited only after all are started.
			Task<IList<InvoiceClientPatientDTO>> invoicesTask = LoadInvoicesInBackground(invoiceIds);
			Task<IList<CaseOrderDTO>> caseOrdersTask = GetCaseOrdersAsync(invoiceIds);
			Task<IList<ChargeClientPatientDTO>> chargesTask = GetChargesAsync(invoiceIds, shouldPersist);
			IList<InvoiceClientPatientDTO> invoices = await invoicesTask;
			await caseOrdersTask;
			IList<ChargeClientPatientDTO> charges = await chargesTask;
			foreach (InvoiceClientPatientDTO item in invoices)
			{
				InvoiceOrderIdMatcher filter = new InvoiceOrderIdMatcher();
				filter.Invoice = item;
				filter.Invoice.LoadCharges = true;
				// Each invoice gets its own matcher. A charge that matches several invoices lands
				// in each of their lists, and its Parent ends up as the last matching invoice in
				// iteration order.
				List<ChargeClientPatientDTO> list = charges.Where(filter.MatchesInvoiceOrder).ToList();
				foreach (ChargeClientPatientDTO charge in list)
				{
					charge.Parent = filter.Invoice;
				}
				filter.Invoice.Charges = list;
			}
			if (shouldPersist)
			{
				SetPendingOrderStatus(invoices);
			}
			return invoices;
		}

		private async Task<IList<InvoiceClientPatientDTO>> FetchInvoicesAndCaseOrdersAsync(IList<int> invoiceIds, bool shouldPersist)
		{
			Task<IList<InvoiceClientPatientDTO>> invoicesTask = LoadInvoicesInBackground(invoiceIds);
			Task<IList<CaseOrderDTO>> caseOrdersTask = GetCaseOrdersAsync(invoiceIds);
			IList<InvoiceClientPatientDTO> invoices = await invoicesTask;
			IList<CaseOrderDTO> caseOrders = await caseOrdersTask;
			foreach (InvoiceClientPatientDTO item in invoices)
			{
				InvoiceClientPatientDTO invoiceClientPatientDTO = item;
				invoiceClientPatientDTO.LoadCharges = true;
				// The same string, built from every case order returned for all ids, is set on
				// each invoice. An empty case-order list gives an empty string.
				invoiceClientPatientDTO.CasesWithHoldBilling = string.Join(ResourceStrings.GetString2(6584), caseOrders.Select((CaseOrderDTO cs) => cs.CaseCode).ToArray());
			}
			if (shouldPersist)
			{
				SetPendingOrderStatus(invoices);
			}
			return invoices;
		}

		/// <summary>
		/// Behaves like FetchInvoicesAndCaseOrdersAsync with persisting off, so no order status is
		/// changed.
		/// </summary>
		private async Task<IList<InvoiceClientPatientDTO>> FetchInvoicesAndCaseOrdersNoPersistAsync(IList<int> invoiceIds)
		{
			Task<IList<InvoiceClientPatientDTO>> invoicesTask = LoadInvoicesInBackground(invoiceIds);
			Task<IList<CaseOrderDTO>> caseOrdersTask = GetCaseOrdersAsync(invoiceIds);
			IList<InvoiceClientPatientDTO> invoices = await invoicesTask;
			IList<CaseOrderDTO> list = await caseOrdersTask;
			foreach (InvoiceClientPatientDTO current in invoices)
			{
				current.LoadCharges = true;
				current.CasesWithHoldBilling = string.Join(ResourceStrings.GetString2(6584), list.Select((CaseOrderDTO cs) => cs.CaseCode).ToArray());
			}
			return invoices;
		}
	}
}
