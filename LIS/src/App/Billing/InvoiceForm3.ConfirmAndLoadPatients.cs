/*
 * Confirms an order for billing and builds invoice data for client patients. ConfirmAsync waits
 * for approval of one order and refreshes the form only when it is approved.
 * GetInvoiceClientPatientsAsync starts four loads at once, then fills each loaded invoice with its
 * canceled tests, held-case codes and charges.
 */
using System.Collections.Generic;
using System.Linq;
namespace App.Billing {
    internal partial class InvoiceForm3 : ScannerForm {

        /// <summary>
        /// The form is returned even when approval is refused; in that case no refresh runs.
        /// </summary>
        public static async System.Threading.Tasks.Task<InvoiceForm3> ConfirmAsync(int Choice) {
            var form = new InvoiceForm3();
            if(await form.WaitForOrderApprovalAsync(Choice)) {
                await form.DoRefreshData(true, new int[] { Choice });
            }
            return form;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>> GetInvoiceClientPatientsAsync(System.Collections.Generic.IList<int> clientPatientIds, bool includeAll) {
            // All four loads start before the first await, so they may run concurrently, and the
            // awaits only collect their results.
            var invoicesTask = LoadInvoicesAsync(clientPatientIds);
            var casesTask = LoadCaseOrdersAsync(clientPatientIds);
            var chargesTask = LoadChargesAsync(clientPatientIds, includeAll);
            var canceledTestsTask = LoadCanceledTestsAsync(clientPatientIds);
            var invoices = await invoicesTask;
            var cases = await casesTask;
            var allCharges = await chargesTask;
            var groupedCanceledTests = await canceledTestsTask;
            foreach(var invoice in invoices) {
                invoice.LoadCharges = true;
                // A new matcher for each invoice binds the match predicates to that invoice.
                var matcher = new CaseOrderMatcher { invoice = invoice };
                invoice.CanceledTests = groupedCanceledTests.Where(matcher.MatchesCanceledTestAlt).ToList();
                // Lists every held case of this invoice's order by its case code, joined by
                // commas, e.g. "C1, C2"; no held case gives an empty string.
                invoice.CasesWithHoldBilling = cases.Any(cp => matcher.MatchesCaseOrderC(cp) && cp.HoldBilling) ?
                            string.Join(", ", cases.Where(c => matcher.MatchesCaseOrderD(c) && c.HoldBilling).Select(c => c.CaseCode)) :
                            string.Empty;
                // Charges go to the invoice with the same ClientPatientId, and each charge links
                // back to it through Parent.
                var charges = allCharges.Where(c => c.ClientPatientId == invoice.ClientPatientId).ToList();
                foreach(var charge in charges) {
                    charge.Parent = invoice;
                }
                invoice.Charges = charges;
            }
            return invoices;
        }
    }
}
