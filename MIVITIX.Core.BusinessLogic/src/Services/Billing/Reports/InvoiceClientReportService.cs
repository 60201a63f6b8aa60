/*
 * Serves client invoice report data in two forms: a list of invoices by id, and a consolidated
 * invoice for one client. Each call goes to a data-access object built in the constructor and
 * released in Dispose, so the service can only be used between those two points.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;
using MIVITIX.Core.Domain.Services.Billing.Reports;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class InvoiceClientReportService : IDisposable
    {
        private readonly IDAOInvoiceClientReport _dao;

        public InvoiceClientReportService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOInvoiceClientReport(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IEnumerable<InvoiceClientDTO> GetInvoices(IEnumerable<int> invoicesIds)
        {
            return _dao.getInvoices(invoicesIds);
        }
        

        /// <summary>
        /// startDate and endDate are nullable and open is a flag; they are forwarded unchanged,
        /// with clientChilds passed alongside clientId.
        /// </summary>
        public ConsolidatedInvoiceDTO GetConsolidateInvoices(int clientId, IEnumerable<int> clientChilds,DateTime? startDate, DateTime? endDate, bool open)
        {
            return _dao.GetConsolidateInvoices(clientId, clientChilds, startDate, endDate, open);
        }
    }
}
