/*
 * Serves the sales commission report through a disposable service. The constructor builds a
 * DAOSalesComissionReport, GetItems passes the report configuration to it, and Dispose releases
 * it.
 */
using System;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
// ReSharper disable once RedundantUsingDirective
using MIVITIX.Core.Domain.Services.Billing.Reports;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class SalesComissionReportService : IDisposable
    {
        private readonly IDAOSalesComissionReport _dao;

        public SalesComissionReportService(string connectionString, SqlConfiguration configuration)
        {
            // The concrete DAO type is written with its full namespace, while the field is typed
            // by the IDAOSalesComissionReport interface.
            _dao = new MIVITIX.Core.Domain.Services.Billing.Reports.SalesComission.DAOSalesComissionReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<SalesComissionReportDTO> GetItems(SalesComissionReportConfigDTO config)
        {            
            return _dao.getItems(config);
        }
    }
}
