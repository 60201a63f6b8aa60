/*
 * Loads the invoices for a set of patients, along with their case orders, canceled tests and, in
 * one path, charges. Each load starts before any is awaited, so they run at the same time. The
 * results are then attached to each invoice. LoadClientOrdersAsync also gives each invoice its
 * charges by client and patient and points each charge back to that invoice.
 * LoadInvoicesNoChargesAsync leaves charges as they were loaded.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;

namespace App.Billing
{
    internal partial class InvoiceForm2 : ScannerForm
    {
        private async Task<IList<InvoiceClientPatientDTO>> LoadClientOrdersAsync(IList<int> patientIds, bool includeCanceled)
        {
            // All four loads start before the first await so they overlap; the awaits that follow
            // only collect the results.
            var invoicesTask = LoadInvoicesAsync(patientIds);
            var caseOrdersTask = LoadCaseOrdersAsync(patientIds);
            var chargesTask = LoadChargesAsync(patientIds, includeCanceled);
            var canceledTestsTask = LoadCanceledTestsAsync(patientIds);

            var invoices = await invoicesTask;
            var casesWithHoldBilling = await caseOrdersTask;
            var charges = await chargesTask;
            var canceledTests = await canceledTestsTask;

            foreach (var invoice in invoices)
            {
                invoice.LoadCharges = true;

                // Keeps the canceled tests that share case order, order and profile test id with
                // any charge. It reads Charges as they stand before the reassignment below.
                invoice.CanceledTests = canceledTests.Where(t => invoice.Charges.Any(c => 
                                                                    c.CaseOrderId.Equals(t.CaseOrderId) &&
                                                                    t.OrderId.Equals(c.OrderId) &&
                                                                    c.ProfileOrderTestUniqueId == t.ProfileOrderTestUniqueId))
                                                                .ToList();


                // The list is built from every loaded case order, not per invoice, so each invoice
                // gets the same string. For example, held cases A and C with B not held give A,
                // separator, C; no held case gives an empty string.
                invoice.CasesWithHoldBilling = casesWithHoldBilling.Any(c => c.HoldBilling) 
                    ? string.Join(ResourceStrings.GetString2(6230), 
                        casesWithHoldBilling.Where(c => c.HoldBilling).Select(c => c.CaseOrderNumber).ToArray())
                    : string.Empty;

                // A charge must match both client and patient. A charge that matches no invoice is
                // left unattached.
                var invoiceCharges = charges.Where(c => c.ClientId == invoice.ClientId && c.PatientID == invoice.PatientID).ToList();
                foreach (var charge in invoiceCharges)
                {
                    charge.Parent = invoice;
                }
                invoice.Charges = invoiceCharges;
            }
            return invoices;
        }

        private async Task<IList<InvoiceClientPatientDTO>> LoadInvoicesNoChargesAsync(IList<int> patientIds)
        {
            var invoicesTask = LoadInvoicesAsync(patientIds);
            var caseOrdersTask = LoadCaseOrdersAsync(patientIds);
            var canceledTestsTask = LoadCanceledTestsAsync(patientIds);

            var invoices = await invoicesTask;
            var casesWithHoldBilling = await caseOrdersTask;
            var canceledTests = await canceledTestsTask;

            foreach (var invoice in invoices)
            {
                // No charges are loaded here, so canceled tests match only the charges the
                // invoices already carry.
                invoice.CanceledTests = canceledTests.Where(t => invoice.Charges.Any(c => 
                                                                    c.CaseOrderId.Equals(t.CaseOrderId) &&
                                                                    t.OrderId.Equals(c.OrderId) &&
                                                                    c.ProfileOrderTestUniqueId == t.ProfileOrderTestUniqueId))
                                                                .ToList();


                invoice.CasesWithHoldBilling = casesWithHoldBilling.Any(c => c.HoldBilling) 
                    ? string.Join(ResourceStrings.GetString2(6230), 
                        casesWithHoldBilling.Where(c => c.HoldBilling).Select(c => c.CaseOrderNumber).ToArray())
                    : string.Empty;
            }
            return invoices;
        }
    }
}
