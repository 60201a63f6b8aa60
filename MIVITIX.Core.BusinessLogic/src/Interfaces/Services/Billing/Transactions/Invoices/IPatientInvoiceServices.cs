/*
 * Declares a disposable contract that reads patient invoices and charges, looked up either by a
 * set of order ids or by one invoice id.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Invoices
{
    public interface IPatientInvoiceServices : IDisposable
    {
        IList<InvoiceClientPatientDTO> GetPatientInvoices(IEnumerable<int> orderIds);

        /// <summary>
        /// reCalculate defaults to false when callers omit it, and the responsibility variant below
        /// takes the same flag.
        /// </summary>
        IList<ChargeClientPatientDTO> GetPatientCharges(IEnumerable<int> orderIds, bool reCalculate = false);

        IList<ChargeClientPatientDTO> GetPatientResponsabilityCharges(IEnumerable<int> orderIds, bool reCalculate = false);
        
        IList<InvoiceClientPatientDTO> GetPatientResponsabilityInvoice(int invoiceId);

        IList<InvoiceClientPatientDTO> GetPatientInvoice(int invoiceId);
    }
}
