using System.Collections.Generic;
using System.Linq;
namespace App.Billing {
    internal partial class InvoiceForm3 : ScannerForm {

        /// <summary>
        /// Builds the form for one record, processing its unbilled charges first only when there
        /// are any.
        /// </summary>
        public static async System.Threading.Tasks.Task<InvoiceForm3> ConfirmAsync(int Choice) {
            var form = new InvoiceForm3();
            if(await form.HasUnbilledChargesAsync(Choice)) {
                await form.ProcessChargeBatchAsync(new int[] { Choice }, true);
            }
            return form;
        }

        public async System.Threading.Tasks.Task<System.Collections.Generic.IList<MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices.InvoiceClientPatientDTO>> GetInvoiceClientPatientsAsync(System.Collections.Generic.IList<int> clientPatientIds, bool includeAll) {
            // All four loads start before any is awaited so they run concurrently; awaiting each
            // right after its call would serialize them.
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
                invoice.CanceledTests = groupedCanceledTests.Where(ct => ct.ClientPatientId == invoice.ClientPatientId).ToList();
                // Lists every held case for this patient as "PublicId (report description)" joined
                // by commas, e.g. "C1 (Panel), C2 ()"; a missing client report gives empty
                // parentheses, and no held case gives an empty string.
                invoice.CasesWithHoldBilling = cases.Any(cp => cp.ClientPatientId == invoice.ClientPatientId && cp.HoldBilling) ?
                            string.Join(", ", cases.Where(c => c.ClientPatientId == invoice.ClientPatientId && c.HoldBilling).Select(c => $"{c.PublicId} ({c.ClientReport?.Description ?? string.Empty})")) :
                            string.Empty;
                var charges = allCharges.Where(c => c.ClientPatientId == invoice.ClientPatientId).ToList();
                // Each charge is linked back to its owning invoice before the list is assigned.
                foreach(var charge in charges) {
                    charge.Parent = invoice;
                }
                invoice.Charges = charges;
            }
            return invoices;
        }
    }
}
