/*
 * Exposes patient-responsibility order and invoice lookups, plus an order update, to callers.
 * Every public method passes its arguments unchanged to a DAOInvoicePatientResponsability and
 * returns that DAO's result. The DAO is created in the constructor from the same connection string
 * and configuration given to the base InvoiceService. The DAO is released in Dispose, so call
 * Dispose once the service is no longer used.
 */
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Invoices;
using System;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Invoices
{
    public class InvoicePatientResponsabilityService : InvoiceService, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IDAOPatientResponsability _dao;
        public InvoicePatientResponsabilityService(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // Each service instance owns its own DAO. Dispose uses a null-conditional call, so it
            // does not fail if construction stopped before this assignment.
            _dao = new DAOInvoicePatientResponsability(connectionString, configuration);
        }
        public void Dispose()
        {
            _dao?.Dispose();
        }
        public IEnumerable<int> GetOrderPatientResponsability()
        {
            return _dao.GetOrderPatientResponsability();
        }

        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByOrders(IEnumerable<int> orderIds)
        {
            return _dao.GetInvoiceByOrder(orderIds);
        }

        public void UpdateOrderPatientResponsability(IEnumerable<int> orderIds)
        {
            _dao.UpdateOrderPatientResponsability(orderIds);
        }

        public IEnumerable<InvoiceClientPatientDTO> GetInvoiceByID(IEnumerable<int> invoiceIds)
        {
            return _dao.GetInvoiceByID(invoiceIds);
        }

        public IEnumerable<InvoiceClientPatientDTO> GetPatientResponsabilityInvoiceByOrder(IEnumerable<int> ordersIds)
        {
            return _dao.GetPatientResponsabilityInvoiceByOrder(ordersIds);
        }

    }
}
