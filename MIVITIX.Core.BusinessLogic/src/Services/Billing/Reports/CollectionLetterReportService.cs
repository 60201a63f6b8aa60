/*
 * Returns invoice patient rows for the collection letter report by handing the id list to a
 * data-access object that the service creates at construction and disposes with itself.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class CollectionLetterReportService : IDisposable
    {
        private readonly IDAOCollectionLettersReport _dao;

        public CollectionLetterReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCollectionLettersReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<InvoicePatientDTO> GetInvoices(IEnumerable<int> invoicesIds)
        {
            // The ids pass through untouched, so filtering and shaping are left to the data-access
            // layer.
            return _dao.getInvoices(invoicesIds);
        }
    }
}
