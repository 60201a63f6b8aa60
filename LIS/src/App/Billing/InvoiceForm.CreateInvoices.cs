/*
 * Builds billing invoice forms and invoice lists from asynchronously loaded data. The two factory
 * methods construct a form and fill it, one from a client's invoice rows and one through a
 * charge-based lookup over a set of ids. The two list builders start their fetches together, then
 * mark each invoice with the codes of case orders on billing hold. The second also groups charges
 * under the invoice they belong to.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LIS.Express.Forms.Billing.Enums;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing{
internal partial class InvoiceForm:ScannerForm
{
    public static async Task<InvoiceForm> CreateAsync(int clientId)
    {
        InvoiceForm form = new InvoiceForm();
        form.pendingRowId = new int?(clientId);
        form.formStatus = InvoiceFormStatus.Update;

        // Rows are loaded, then bound, then the action button is reset; the form is returned only
        // after all three steps finish.
        List<InvoiceClientPatientDTO> rows = await form.LoadInvoiceRowsAsync(clientId);
        form.BindInvoiceRows(rows);
        form.ResetActionButton();

        return form;
    }

    public static async Task<InvoiceForm> CreateForChargesAsync(IEnumerable<int> ids, bool includeArchived)
    {
        InvoiceForm form = new InvoiceForm();
        await form.LoadInvoicesByChargeDeletedAsync(ids, includeArchived, false);

        return form;
    }

    public async Task<IList<InvoiceClientPatientDTO>> AttachCaseOrdersAsync(IList<int> ids, bool includeCharges)
    {
        // Both fetches start before either is awaited, so they run at the same time.
        Task<List<InvoiceClientPatientDTO>> invoicesTask = this.FetchInvoicesInBackground(ids);
        Task<IList<CaseOrderDTO>> caseOrdersTask = this.FetchCaseOrdersInBackground(ids);
        List<InvoiceClientPatientDTO> invoices = await invoicesTask;
        IList<CaseOrderDTO> caseOrders = await caseOrdersTask;
        invoices.ForEach(invoice =>
        {
            // The hold text depends only on the case orders, so every invoice gets the same value:
            // held orders X1 and X2 give "X1, X2", and no held orders give an empty string.
            invoice.CasesWithHoldBilling =
                caseOrders.Any<CaseOrderDTO>(coDTO => coDTO.HoldBilling) ?
                    string.Join(", ", caseOrders.Where<CaseOrderDTO>(coDTO => coDTO.HoldBilling).Select<CaseOrderDTO, string>(coDTO => coDTO.OrderCode))
                : string.Empty;
        });

        return invoices;
    }

    
    public async Task<IList<InvoiceClientPatientDTO>> BuildInvoiceClientsAsync(IList<int> ids, bool includeCharges)
    {
        Task<List<InvoiceClientPatientDTO>> invoicesTask = this.FetchInvoicesInBackground(ids);
        Task<IList<CaseOrderDTO>> caseOrdersTask = this.FetchCaseOrdersInBackground(ids);
        Task<IList<ChargeClientPatientDTO>> chargesTask = this.FetchChargesInBackground(ids, includeCharges);
        List<InvoiceClientPatientDTO> invoices = await invoicesTask;
        IList<CaseOrderDTO> caseOrders = await caseOrdersTask;
        IList<ChargeClientPatientDTO> charges = await chargesTask;

        foreach (InvoiceClientPatientDTO invoice in invoices)
        {
            invoice.LoadCharges = true;

            // A charge joins an invoice only when its associated invoice id matches, so unmatched
            // charges are attached nowhere.
            List<ChargeClientPatientDTO> invoiceCharges = charges.Where<ChargeClientPatientDTO>(charge => charge.AssociatedClientInvoiceId == invoice.InvoiceId).ToList<ChargeClientPatientDTO>();
            invoice.CasesWithHoldBilling =
                caseOrders.Any<CaseOrderDTO>(coDTO => coDTO.HoldBilling) ?
                    string.Join(", ", caseOrders.Where<CaseOrderDTO>(coDTO => coDTO.HoldBilling).Select<CaseOrderDTO, string>(coDTO => coDTO.OrderCode))
                : string.Empty;

            // Each charge is linked back to its owning invoice through Parent.
            foreach (ChargeClientPatientDTO charge in invoiceCharges)
                charge.Parent = invoice;

            invoice.Charges = invoiceCharges;
        }

        return invoices;
    }
}
}
