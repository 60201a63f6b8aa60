/*
 * Supplies insurance invoice data for reports in two shapes, invoice DTOs and CMS1500 form
 * records, each read for a list of invoice ids. Both calls go to one data-access object that is
 * created in the constructor and disposed with the service.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.CMS1500;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class InvoiceInsuranceReportService : IDisposable
    {
        private readonly IDAOInvoiceInsuranceReport _dao;

        public InvoiceInsuranceReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOInvoiceInsuranceReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<InvoiceInsuranceDTO> GetInvoices(IEnumerable<int> invoicesIds)
        {
            return _dao.getInvoices(invoicesIds);
        }

        /// <summary>
        /// Takes the same kind of invoice id list as GetInvoices but returns the CMS1500 record
        /// shape instead of the report DTO.
        /// </summary>
        public IEnumerable<CMS1500> getCMS1500Dto(IEnumerable<int> invoiceIds)
        {
            return _dao.getCMS1500Dto(invoiceIds);
        }
    }
}
