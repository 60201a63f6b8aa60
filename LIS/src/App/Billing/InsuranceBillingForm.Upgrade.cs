/*
 * Loads insurance invoices for the given ids. It starts several related fetches before awaiting
 * any of them, then attaches billing info, ordering physicians, diagnosis ids and charges to each
 * invoice. Billing info and physicians are matched by order id, and charges by invoice id. Charges
 * with no place or type of service take them from the invoice's billing type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.BillingInformations;
using MIVITIX.Core.DataTransferObjects.Billing.Diagnosis;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class InsuranceBillingForm : ScannerForm
    {
        private async Task<IList<InvoiceInsuranceDTO>> LoadInsuranceInvoicesAsync(IList<int> invoiceIds, bool includeCharges)
        {
            // Every task is created before the first await, so the fetches can overlap instead of
            // running one after another.
            var invoicesTask = FetchInvoicesAsync(invoiceIds);
            var billingInfoTask = FetchBasicBillingInfoAsync(invoiceIds);
            var orderingPhysiciansTask = FetchOrderingPhysiciansAsync(invoiceIds);
            var diagnosesTask = FetchDiagnosesAsync(invoiceIds);
            var caseOrdersTask = FetchCaseOrdersAsync(invoiceIds);
            var chargesTask = FetchChargesAsync(invoiceIds, includeCharges);

            var invoices = await invoicesTask;
            var billingInfos = await billingInfoTask;
            var orderingPhysicians = await orderingPhysiciansTask;
            var diagnoses = await diagnosesTask;
            var _ = await caseOrdersTask;
            var charges = await chargesTask;

            foreach (var item in invoices)
            {
                item.LoadCharges = true;
                // Takes the first billing record for the order, or null if there is none; the
                // later null-conditional reads rely on this.
                item.Billing = billingInfos.FirstOrDefault(p => p.OrderId == item.OrderId);
                item.OrderingPhysicians = orderingPhysicians.Where(p => p.OrderId == item.OrderId).ToList();
                // Every invoice receives only the ids of the diagnoses fetched for its own order.
                item.DiagnosisIds = diagnoses.Where(d => d.OrderIds.Contains(item.OrderId)).Select(d => d.Id).ToList();
                var invoiceCharges = charges.Where(c => c.InvoiceId == item.Id).ToList();
                foreach (var charge in invoiceCharges)
                {
                    charge.Parent = item;
                    // A charge keeps its own Pos. If it has none and BillTypePos is "11", it gets
                    // 11; a missing or non-numeric value leaves it null.
                    charge.Pos = charge.Pos ?? (int.TryParse(item.Billing?.BillTypePos, out var pos) ? pos : null);
                    charge.Tos = charge.Tos ?? (int.TryParse(item.Billing?.BillTypeTos, out var tos) ? tos : null);
                }

                item.Charges = invoiceCharges;
            }

            if (includeCharges)
            {
                // Job status is set only when charges were requested.
                SetInvoiceJobStatus(invoices);
            }

            return invoices;
        }
    }
}
