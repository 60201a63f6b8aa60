/*
 * Builds insurance invoice records for a list of ids by starting six independent queries at once,
 * awaiting them all, then matching each result to its invoice by OrderId. Charges are linked back
 * to their parent invoice and, when they lack place or type of service, take it from that
 * invoice's billing info.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace App.Billing
{
    internal partial class InvoiceInsuranceForm : ScannerForm
    {

	    private async Task<IList<InvoiceInsuranceDTO>> GetInvoicesInsurance(IList<int> ids, bool includeCharges)
        {
            // All six tasks start before any await, so the queries run concurrently; awaiting each
            // right after starting it would run them one after another.
            var invoicesInsuranceRequest = QueryInsurancesAsync(ids);
            var billingInfoTask = QueryBillingInfoAsync(ids);
            var physiciansTask = QueryPhysiciansAsync(ids);
            var casesTask = LoadCaseOrdersAsync(ids);
            var chargesTask = LoadChargesAsync(ids, includeCharges);
            var canceledTestsTask = QueryCanceledTestsAsync(ids);

            var invoiceInsurances = await invoicesInsuranceRequest;
            var billingInfos = await billingInfoTask;
            var physicians = await physiciansTask;
            var cases = await casesTask;
            var charges = await chargesTask;
            var canceledTests = await canceledTestsTask;

            foreach (var invoice in invoiceInsurances)
            {
                invoice.LoadCharges = true;
                // Joins the case codes of this order's cases whose AdvancedBillingHoldInsurance is
                // true, e.g. "C1, C3"; gives an empty string when none match.
                invoice.CasesWithHoldBilling = cases.Any(x => x.OrderId == invoice.OrderId && x.AdvancedBillingHoldInsurance == true)
                    ? string.Join(", ", cases
                        .Where(x => x.OrderId == invoice.OrderId && x.AdvancedBillingHoldInsurance == true)
                        .Select(insurance => insurance.CaseCode))
                    : string.Empty;
                // Null when no billing info matches this order; the ?. below then makes TryParse
                // fail, so Pos and Tos stay null.
                invoice.Billing = billingInfos.FirstOrDefault(x => x.OrderId == invoice.OrderId);
                invoice.CanceledTests = canceledTests.Where(x => x.OrderId == invoice.OrderId).ToList();
                var physiciansByOrderInsurance = new List<OrderingPhysicianDTO>();
                physiciansByOrderInsurance.AddRange(physicians.Where(x => x.OrderId == invoice.OrderId));
                invoice.OrderingPhysicians = physiciansByOrderInsurance;

                var chargesByOrderInsurance = charges.Where(x => x.OrderId == invoice.OrderId).ToList();
                foreach (var charge in chargesByOrderInsurance)
                {
                    charge.Parent = invoice;

                    // ??= keeps a Pos the charge already has and fills only a null one, from
                    // BillTypePos parsed as int, e.g. "11" becomes 11; non-numeric text gives
                    // null.
                    charge.Pos ??=
                        int.TryParse(invoice.Billing?.BillTypePos, out var pos)
                            ? pos
                            : null;
                    charge.Tos ??=
                        int.TryParse(invoice.Billing?.BillTypeTos, out var tos)
                            ? tos
                            : null;
                }

                invoice.Charges = chargesByOrderInsurance;
            }

            return invoiceInsurances;
        }
    }
}
