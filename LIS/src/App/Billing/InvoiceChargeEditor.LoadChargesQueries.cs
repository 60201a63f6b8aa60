/*
 * Loads invoices for a set of ids and prepares them for charge loading, in three variants. Each
 * variant starts the invoice and case-order queries together before awaiting either, flags every
 * invoice for charge loading, and stores the joined case codes of all returned case orders on each
 * invoice. Only the first variant also fetches charges and attaches them to their invoices.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace App.Billing
{
    internal partial class InvoiceChargeEditor : ScannerForm
    {
        private async Task<IList<InvoiceClientPatientDTO>> GetLoadChargesInternalAsync(IList<int> orderIds, bool hasCaseOrders = false)
        {
            // Starting all three tasks before the first await lets the queries run concurrently.
            var task1 = GetInvoicesAsync(orderIds);
            var task2 = GetCaseOrdersAsync(orderIds);
            var task3 = GetChargesAsync(orderIds, hasCaseOrders);

            var invoices = await task1;
            var caseOrders = await task2;
            var chargesByPreBillCase = await task3;

            foreach (var invoice in invoices)
            {
                invoice.LoadCharges = true;
                // Every invoice gets the same string of all case-order codes, not only its own
                // cases.
                invoice.CasesWithHoldBilling = string.Join(ResourceStrings.GetString2(6584), caseOrders.Select(_ => _.CaseCode).ToArray());
                // Charges are matched through their current Parent's InvoiceId, and any charge
                // matching no returned invoice is dropped.
                var chargesForInvoice = chargesByPreBillCase.Where(x => x.Parent.InvoiceId == invoice.InvoiceId).ToList();
                // Reassigning Parent makes each charge point to the returned invoice object rather
                // than the one loaded with it.
                foreach (var charge in chargesForInvoice)
                    charge.Parent = invoice;
                invoice.Charges = chargesForInvoice;
            }

            // The same flag also shaped the charge query above.
            if (hasCaseOrders)
                MarkInvoicesStatus(invoices);

            return invoices;
        }

        private async Task<IList<InvoiceClientPatientDTO>> GetLoadChargesInternalWithoutInvalidWorkOrdersAsync(IList<int> caseIdList, bool isBulkCharge)
        {
            var task1 = GetInvoicesAsync(caseIdList);
            var task2 = GetCaseOrdersAsync(caseIdList);

            var invoices = await task1;
            var caseOrders = await task2;

            foreach (var invoice in invoices)
            {
                invoice.LoadCharges = true;
                invoice.CasesWithHoldBilling = string.Join(ResourceStrings.GetString2(6584), caseOrders.Select(_ => _.CaseCode).ToArray());
            }

            if (isBulkCharge)
                MarkInvoicesStatus(invoices);

            return invoices;
        }

        private async Task<IList<InvoiceClientPatientDTO>> GetLoadChargesInternalWithHoldBillingAsync(IList<int> caseIdList)
        {
            var task1 = GetInvoicesAsync(caseIdList);
            var task2 = GetCaseOrdersAsync(caseIdList);

            var invoices = await task1;
            var caseOrders = await task2;

            foreach (var invoice in invoices)
            {
                invoice.LoadCharges = true;
                invoice.CasesWithHoldBilling = string.Join(ResourceStrings.GetString2(6584), caseOrders.Select(_ => _.CaseCode).ToArray());
            }

            // Unlike the other two variants, this one never calls MarkInvoicesStatus.
            return invoices;
        }
    }
}
