/*
 * Builds salesman report data from the orders of the clients linked to each salesman, using one
 * Entity Framework unit of work that the constructor opens and Dispose releases.
 * GetQueryableSalesOrderVolumen returns a query that has not yet run; it pairs each
 * salesman-client link with that client's orders, so callers can filter and group the rows on the
 * server. GetItems loads one active salesman and narrows their clients to the requested ones. It
 * then keeps the order transactions of the date range that belong to those clients and fills each
 * row with client and salesman details and the client's commission.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports.SalesComission;
using MIVITIX.Core.DataTransferObjects.Reports.Common;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Data.Entity.SqlServer;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class SalesComissionReportServices : ISalesComissionReportServices, IDisposable
    {
        #region Attributes
        private readonly string _connectionString;
        /// <summary>
        /// Both methods share this unit of work, and so does the OrderTransactionServices that
        /// GetItems builds on it; only Dispose releases it.
        /// </summary>
        private readonly EfUnitOfWork _context;
        private readonly SqlConfiguration _configuration;
        #endregion Attributes
        #region Constructors
        public SalesComissionReportServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }
        #endregion Constructors
        #region Public Methods
        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Nothing runs here because the result is a query, so it must be enumerated before Dispose
        /// while the context is still open.
        /// </summary>
        public IQueryable<SalesOrderVolumenReportDTO> GetQueryableSalesOrderVolumen()
        {

            var orders = _context.GetRepository<Order>().GetAll(false).Select(o => new
            {
                OrderId = o.Id,
                o.CodeValue,
                o.PatientClientId,
                o.OrderDate,
                o.CollectionDate,
                o.BillingStatus,
                o.Status,
                o.BillingInfoType
            });

            // Flattens the salesmen into one (salesman, client link) pair for each assigned
            // client.
            var clientSalemens = _context.GetRepository<Salesman>().GetAll(false).SelectMany(s => s.Clients, (s, c) => new
            {
                s,
                c
            });

            // Inner join of the link's ClientId with the order's PatientClientId: orders of
            // clients with no salesman are dropped, and an order whose client is linked to two
            // salesmen yields two rows, one for each salesman.
            var salesOrderVolumen = clientSalemens.Join(orders, clientSalemen => clientSalemen.c.ClientId, order => order.PatientClientId, (clientSalemen, o) => new SalesOrderVolumenReportDTO
            {

                SalesnId = clientSalemen.s.Id,
                SalesName = clientSalemen.s.LastName + " " + clientSalemen.s.FirstName,
                ClientId = o.PatientClientId,
                ClientName = clientSalemen.c.Client.Name,
                ClientCode = clientSalemen.c.Client.Code,
                BillingInfo = o.BillingInfoType,
                OrderId = o.OrderId,
                OrderCode = o.CodeValue,
                OrderBillingStatus = o.BillingStatus,
                OrderStatus = o.Status,
                OrderDate = o.OrderDate,
                OrderCollectionDate = o.CollectionDate,
                OrderAmount = 1,
                Month = SqlFunctions.DatePart("month", o.OrderDate),
                Year = o.OrderDate.Year,
                WeekOfYear = SqlFunctions.DatePart("wk", o.OrderDate),
                Quarter = SqlFunctions.DatePart("quarter", o.OrderDate),
            });

            return salesOrderVolumen;
        }
        public IEnumerable<SalesComissionReportDTO> GetItems(SalesComissionReportConfigDTO config)
        {
            // Single throws when no active salesman has this id, so the id must match exactly one.
            var seller = _context.GetRepository<Salesman>().GetActives().Single(t => t.Id == config.SalesComissionId);
            var clients = seller.Clients.Select(t => new
            {
                t.ClientId,
                t.Commission
            }).ToList();

            // An empty selection keeps every client of the salesman; otherwise only clients found
            // in both lists remain. For example, salesman clients 3, 5, 8 with selection 5, 9 give
            // just 5. config.clientids must not be null, because Any is called on it.
            var clientIds = clients.Select(t => t.ClientId).Where(t => !config.clientids.Any() || config.clientids.Contains(t)).ToList();
            var orderTransactionServices = new OrderTransactionServices(_context);
            // Transactions are fetched for the whole date range, then kept only for the selected
            // clients of this salesman.
            var data = orderTransactionServices.GetOrderTransactions(config.StarDate, config.EndDate);
            // The mapping and the client filter run in memory over every transaction of the range.
            var result = DataAccessMapper.Instance.Mapper.Map<IEnumerable<OrderTransactionDTO>, IEnumerable<SalesComissionReportDTO>>(data).Where(t => clientIds.Contains(t.ClientId)).ToList();
            var clientinfo = _context.GetRepository<Client>().GetAll(false).Where(t => clientIds.Contains(t.Id)).ProjectTo<ClientDTO>(DataAccessMapper.Instance.ConfigurationProvider).ToList();

            // Only rows of the selected clients of this salesman are kept, so each gets the
            // salesman and client details.
            foreach (var sale in result)
            {
                // SingleOrDefault throws if a client id appears twice in either list, for example
                // a client linked to the salesman twice.
                var client = clientinfo.SingleOrDefault(t => t.Id == sale.ClientId);
                var saleConfig = clients.SingleOrDefault(t => t.ClientId == sale.ClientId);
                // Rows whose client details were not found keep only what the mapping gave them,
                // with no salesman or commission filled in.
                if (client != null)
                {
                    sale.StarDate = config.StarDate;
                    sale.EndDate = config.EndDate;
                    sale.ClientAddress = client.Address;
                    sale.ClientPhone = client.Phone;
                    sale.ClientFax = client.Fax;
                    sale.ClientCode = client.Code;
                    sale.ClientName = client.Name;
                    sale.ClientAddress = client.Address;
                    sale.ClientCityName = client.City;
                    sale.ClientState = client.State;
                    sale.ClientZipCode = client.ZipCode;
                    sale.ClientZipCodeExtra = client.ZipCodeExtra;
                    sale.ClientPerdiemRate = client.PerDiemRate;
                    // The name is built here as "Last, First", unlike the "Last First" of the
                    // order volume query.
                    sale.SalesComissionName = seller.LastName + ", " + seller.FirstName;
                    sale.SalesComissionId = seller.Id;
                    // A client link with no commission gives 0.
                    sale.SalesComissionClient = (decimal)(saleConfig?.Commission ?? 0);
                }
            }
            return result;
        }
        #endregion Public Methods
    }
}
