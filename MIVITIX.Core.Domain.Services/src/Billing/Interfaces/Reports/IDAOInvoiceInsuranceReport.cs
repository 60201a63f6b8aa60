/*
 * Declares a disposable report source for insurance invoices that maps one set of invoice ids to
 * either invoice DTOs or CMS1500 form objects.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports
{
    public interface IDAOInvoiceInsuranceReport: IDisposable
    {
        IEnumerable<InvoiceInsuranceDTO> getInvoices(IEnumerable<int> invoiceIds);
        /// <summary>
        /// Returns CMS1500 objects, whose type has no DTO suffix, for the same kind of invoice ids
        /// that getInvoices takes.
        /// </summary>
        IEnumerable<CMS1500> getCMS1500Dto(IEnumerable<int> invoiceIds);
    }
}
