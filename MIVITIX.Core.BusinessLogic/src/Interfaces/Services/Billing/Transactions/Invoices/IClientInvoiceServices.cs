/*
 * Disposable client invoice contract keyed by order ids or invoice ids. It covers invoice and
 * charge reads, a read of related order ids, and two re-bill calls that return int lists; one of
 * them also takes payment ids.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Charges;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IClientInvoiceServices : IDisposable
    {
        IList<InvoiceClientPatientDTO> GetClientInvoices(IEnumerable<int> orderIds);

        /// <summary>
        /// reCalculate is optional and is false when omitted.
        /// </summary>
        IList<ChargeClientPatientDTO> GetClientCharges(IEnumerable<int> orderIds, bool reCalculate = false);

        List<int> GetRelatedOrdersByInvoice(IEnumerable<int> invoiceIds);

        List<int> ReBillInvoices(IEnumerable<int> invoiceIds);

        List<int> ReBillInvoicesAndUpdatePatientResponsabilityCharges(IEnumerable<int> invoiceIds, IEnumerable<int> paymentIds);
    }
}
