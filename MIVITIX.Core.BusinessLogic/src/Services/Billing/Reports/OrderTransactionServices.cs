/*
 * Reads and recalculates order payment data through two stored procedures run on an Entity
 * Framework unit of work, then builds billing performance rows with client and payer names.
 * GetOrderTransactions runs the read procedure over a date range. GetBillingOrderPerformanceItems
 * maps those rows and fills in names by matching clients and payers in memory. Both procedure
 * calls build the same date parameters, replacing nulls with defaults. The unit of work is either
 * created here or passed in, and Dispose releases it in both cases.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Reports;
using MIVITIX.Core.DataTransferObjects.Billing.Reports;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data;
using System;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Projections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Reports
{
    public class OrderTransactionServices : IOrderTransactionServices, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly EfUnitOfWork _context;

        /// <summary>
        /// The parameter names in these command texts must match the ParameterName of the
        /// SqlParameter objects built below.
        /// </summary>
        private const string SpGetOrderPaymentData     = "EXECUTE Billing_GetOrderPaymentData  @DateFrom ,@DateTo ";
        private const string SpRecalculateOrderPaymentDataFull     = "EXECUTE Billing_RecalculateOrderPaymentDataFull  @DateFrom ,@DateTo ";

        public OrderTransactionServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// With this constructor the connection string and configuration fields stay null. The as
        /// cast also leaves _context null when the unit of work is not an EfUnitOfWork.
        /// </summary>
        public OrderTransactionServices(IUnitOfWork context)
        {
            _context = context as EfUnitOfWork;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public void RecalculateOrderPaymentDataFull(DateTime? startDate, DateTime? endDate)
        {
            // A null startDate falls back to a fixed start date. SqlDbType.Date sends only the day
            // part, so a value at 14:30 is passed as that day.
            var dataFrom = new SqlParameter
            {
                ParameterName = "@DateFrom",
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Date,
                Value = startDate.HasValue ? startDate.GetValueOrDefault() : new DateTime(2024, 1, 1)
            };
            // A null endDate means today, so the range runs up to the current day.
            var dataTo = new SqlParameter
            {
                ParameterName = "@DateTo",
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Date,
                Value = endDate.HasValue ? endDate.GetValueOrDefault() : DateTime.Today
            };

            // The affected-row count returned by ExecuteSqlCommand is discarded.
            _context.Database.ExecuteSqlCommand( SpRecalculateOrderPaymentDataFull, dataFrom, dataTo);

        }
        public List<OrderTransactionDTO> GetOrderTransactions(DateTime? startDate, DateTime? endDate)
        {
            var result = new List<OrderTransactionDTO>();

            // This uses the same parameter pattern as the recalculation, but a null startDate
            // falls back to an earlier fixed date than the one used there.
            var dataFrom = new SqlParameter
            {
                ParameterName = "@DateFrom",
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Date,
                Value = startDate.HasValue? startDate.GetValueOrDefault() : new DateTime(2023, 1, 1)
            };
            var dataTo = new SqlParameter
            {
                ParameterName = "@DateTo",
                Direction = ParameterDirection.Input,
                SqlDbType = SqlDbType.Date,
                Value = endDate.HasValue ? endDate.GetValueOrDefault() : DateTime.Today
            };

            // SqlQuery maps result columns to OrderTransactionDTO properties by name. It runs only
            // when enumerated, which ToList does on the next step.
            var dataset = _context.Database
                .SqlQuery<OrderTransactionDTO>(SpGetOrderPaymentData, dataFrom, dataTo);
            
            result.AddRange(dataset.ToList());
            return result;
        }

        public List<BillingPerfomanceDTO> GetBillingOrderPerformanceItems(DateTime? startDate, DateTime? endDate)
        {
            // The transaction list is materialised once and then reused below, both for the
            // mapping and for collecting payer ids.
            var dataset = GetOrderTransactions(startDate,endDate);
            var result = Projections.DataAccessMapper.Instance.Mapper.Map<IEnumerable<OrderTransactionDTO>, IEnumerable<BillingPerfomanceDTO>>(dataset).ToList();
            // Distinct ids keep the Contains filter short; for rows with ClientId 5, 5 and 7, the
            // list is [5, 7].
            var robustLabs = result.Select(t => t.ClientId).Distinct().ToList();
            var clients = _context.GetRepository<Client>().GetAll(noTracking: false).Where(t => robustLabs.Contains(t.Id)).Select(t => new {t.Id, t.Name}).ToList();
            // Rows with a null PayerId are skipped here, so only real payer ids reach the payer
            // lookup.
            var payerIds = dataset.Where(t => t.PayerId.HasValue).Select(t => t.PayerId.Value).Distinct().ToList();
            var payers = _context.GetRepository<BillingPayer>().GetAll(noTracking: false).Where(t => payerIds.Contains(t.Id)).Select(t => new {t.Id, t.Name}).ToList();
            foreach (var item in result)
            {
                // Single throws if a row's ClientId matches no loaded client, so every client id
                // in the data must exist in the Client repository.
                var client = clients.Single(t => t.Id == item.ClientId);
                // Rows with no matching payer, including those with a null PayerId, keep whatever
                // PayerName the mapper gave them.
                var payer = payers.SingleOrDefault(t => t.Id == item.PayerId);
                item.ClientName = client.Name;
                if (payer != null)
                {
                    item.PayerName = payer.Name;
                }
            }
            return result;
        }
    }
}
