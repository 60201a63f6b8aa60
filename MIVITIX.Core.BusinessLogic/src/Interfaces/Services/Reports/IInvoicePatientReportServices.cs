/*
 * Declares a disposable service that builds patient invoice report rows for a set of invoice ids.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports
{
    public interface IInvoicePatientReportServices : IDisposable
    {
        IEnumerable<InvoicePatientDTO> GetInvoices(IEnumerable<int> invoiceIds);
    }
}
