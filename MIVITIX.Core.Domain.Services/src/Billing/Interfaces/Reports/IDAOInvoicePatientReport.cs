/*
 * Declares a disposable report source whose single method turns patient invoice ids into
 * InvoicePatientDTO rows.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOInvoicePatientReport : IDisposable
    {
        IEnumerable<InvoicePatientDTO> getInvoices(IEnumerable<int> invoiceIds);
    }
}
