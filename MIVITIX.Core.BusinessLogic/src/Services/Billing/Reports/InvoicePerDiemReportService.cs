/*
 * Wraps the per-diem invoice report data-access object in a disposable service. The constructor
 * builds the DAO from a connection string and SQL configuration. Both query methods pass the
 * invoice ids straight to the DAO, and Dispose releases it.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Reports;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class InvoicePerDiemReportService : IDisposable
    {
        private readonly IDAOInvoicePerdiemReport _dao;

        /// <summary>
        /// Each instance creates and owns its own DAO, so callers should dispose the service when
        /// they are done with it.
        /// </summary>
        public InvoicePerDiemReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOInvoicePerdiemReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<InvoicePerDiemDTO> GetInvoices(IEnumerable<int> invoicesIds)
        {
            return _dao.getInvoices(invoicesIds);
        }        

        public IEnumerable<TransactionPerdiemAdvancedDTO> GetAdvancedInvoices(IEnumerable<int> invoicesIds)
        {
            return _dao.getAdvancedInvoices(invoicesIds);
        }
    }
}
