/*
 * Fetches ABN report rows for sets of order or requisition ids by passing each call straight to a
 * data-access object that the constructor builds from the connection string and SQL configuration.
 * Disposing the service disposes that object, so all queries must happen before Dispose.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.ABN;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports.ABN;


namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class AbnReportService : IDisposable
    {
        private readonly IDAOAbnReport _dao;

        public AbnReportService(string connectionString, SqlConfiguration configuration)
        {
            // The data-access object is created here and owned by this service for its whole life.
            _dao = new DAOAbnReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<AbnDTO> GetOrderItems(IEnumerable<int> orderIds)
        {
            return _dao.GetOrderItems(orderIds);
        }

        public IEnumerable<AbnDTO> GetRequisitionItems(IEnumerable<int> requisitionIds)
        {
            return _dao.GetRequisitionItems(requisitionIds);
        }
    }
}
