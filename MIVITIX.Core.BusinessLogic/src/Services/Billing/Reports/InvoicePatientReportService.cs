/*
 * Returns patient invoice report rows for a list of invoice ids by delegating to a data-access
 * object that the constructor builds and Dispose releases, and adds no logic of its own.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class InvoicePatientReportService : IDisposable
    {
        private readonly IDAOInvoicePatientReport _dao;

        public InvoicePatientReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOInvoicePatientReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// The result comes straight from the data-access layer, so its order and contents are
        /// decided there.
        /// </summary>
        public IEnumerable<InvoicePatientDTO> GetInvoices(IEnumerable<int> invoicesIds)
        {
            return _dao.getInvoices(invoicesIds);
        }
    }
}
