using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Reports;

namespace MIVITIX.Core.Domain.Services.Billing.Reports
{
    public class DAOInvoiceClientReport : DAO<BillingInvoiceClient>, IDAOInvoiceClientReport
    {
        public DAOInvoiceClientReport(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        /// <summary>
        /// One row per invoice and order, with the invoice's transactions and billed charges.
        /// </summary>
        public IEnumerable<InvoiceClientDTO> getInvoices(IEnumerable<int> invoiceIds)
        {
            var ids = invoiceIds.ToList();
            var transactions = InvoiceReportItems.Transactions(_context, ids);
            var billedItems = InvoiceReportItems.BilledItems(_context, ids);
            var invoices = GetActives().Where(t => ids.Contains(t.Id)).SelectMany(t => t.Orders, (t, o) => new InvoiceClientDTO
            {
                Id = t.Id,
                InvoiceId = t.Id,
                OrderId = o.Id,
                OrderCode = o.CodeValue,
                OrderDate = o.OrderDate,
                PatientBirthDate = o.Patient.BirthDate,
                BilledDate = t.Date,
                Balance = t.Balance,
                InvoiceCode = t.Code,
                InvoiceStatus = t.Status,
                Comment = t.ReportComment,
                SecretCode = t.SecretCode,
                ClientId = t.ClientId,
                ClientName = t.Client.Name,
                ClientAddress = t.Client.Address,
                ClientCityName = t.Client.ZipCode.City.Name,
                ClientState = t.Client.ZipCode.City.State.Name,
                ClientZipCode = t.Client.ZipCode.Code
            }).ToList();

            foreach (var item in invoices)
            {
                item.Transactions = transactions.Where(t => t.ParentTransactionId == item.Id).ToList();
                item.BilledItems = billedItems.Where(t => t.OwnerId == item.Id && t.OrderId == item.OrderId).ToList();
            }

            return invoices;
        }

        /// <summary>
        /// The client with the statements of it and of its child clients.
        /// </summary>
        public ConsolidatedInvoiceDTO GetConsolidateInvoices(int clientId, IEnumerable<int> clientChilds, DateTime? startDate, DateTime? endDate, bool open)
        {
            var client = _context.GetRepository<Client>().GetAll(true).Where(c => c.Id == clientId).Select(c => new ClientDTO
            {
                Id = c.Id,
                Name = c.Name,
                Code = c.Code,
                Address = c.Address,
                City = c.ZipCode.City.Name,
                State = c.ZipCode.City.State.Name,
                ZipCode = c.ZipCode.Code,
                Phone = c.Phone,
                Fax = c.Fax
            }).FirstOrDefault();
            var clientIds = new[] { clientId }.Concat(clientChilds ?? Enumerable.Empty<int>()).ToList();

            return new ConsolidatedInvoiceDTO
            {
                Id = clientId,
                Client = client,
                Statements = new DAOStatementReport(_context).GetClientStatement(clientIds, startDate, endDate, open).ToList()
            };
        }
    }
}
