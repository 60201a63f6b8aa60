/*
 * Declares a disposable report source for per-diem invoices that offers two views of the same
 * invoice ids: plain invoice DTOs and advanced transaction DTOs.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOInvoicePerdiemReport: IDisposable
    {
        IEnumerable<InvoicePerDiemDTO> getInvoices(IEnumerable<int> invoiceIds);
        IEnumerable<TransactionPerdiemAdvancedDTO> getAdvancedInvoices(IEnumerable<int> invoiceIds);
    }
}
