/*
 * Declares a disposable report source for client invoices that returns per-invoice DTOs for a set
 * of invoice ids, or one consolidated DTO for a client.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOInvoiceClientReport: IDisposable
    {
        IEnumerable<InvoiceClientDTO> getInvoices(IEnumerable<int> invoiceIds);
        /// <summary>
        /// startDate and endDate are nullable, clientChilds is passed alongside clientId, and the
        /// result is a single DTO rather than a sequence.
        /// </summary>
        ConsolidatedInvoiceDTO GetConsolidateInvoices(int clientId, IEnumerable<int> clientChilds, DateTime? startDate, DateTime? endDate, bool open);
    }
}
