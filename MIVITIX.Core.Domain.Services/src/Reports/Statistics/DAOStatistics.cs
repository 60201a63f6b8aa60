/*
 * Builds a statistics report of orders and their test results through an Entity Framework unit of
 * work. The constructor creates the context and, when settings are given, applies proxy,
 * change-tracking and lazy-loading flags. GetStatisticalResults composes an order filter, projects
 * each order with its tests and their valid runs, and materializes the list. Dispose releases the
 * context, so no queries should follow it.
 */
using MIVITIX.Core.DataTransferObjects.Reports.Statistics;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Reports.Statistics
{
    public class DAOStatistics : IDAOStatistics, IDisposable
    {
        protected readonly string _connectionString;
        protected readonly SqlConfiguration _configuration;
        protected EfUnitOfWork _context;

        public DAOStatistics(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            // Each instance creates and owns its own context, which Dispose releases.
            _context = new EfUnitOfWork(connectionString);

            // A null configuration leaves the context's default settings in place.
            if (configuration != null)
            {
                _context.Configuration.ProxyCreationEnabled = configuration.EnableProxy;
                _context.Configuration.AutoDetectChangesEnabled = configuration.AutoDetectChangesEnabled;
                _context.Configuration.LazyLoadingEnabled = configuration.LazyLoadingEnabled;
            }
        }

        public IEnumerable<StatisticalOrderDTO> GetStatisticalResults(IEnumerable<int> clientIds, DateTime? startDate, DateTime? endDate)
        {
            // A null or empty client list means no client filter, so orders from every client are
            // returned.
            bool includeLisData = clientIds != null && clientIds.Any();

            // Starts from an always-true predicate so each optional condition can be And-ed on;
            // with no arguments, every order matches. For example, with only startDate set, the
            // filter becomes OrderDate >= startDate.
            System.Linq.Expressions.Expression<Func<Order, bool>> whereClause = t => true;

            // Both date bounds are inclusive.
            if (startDate.HasValue)
                whereClause = whereClause.And(t => t.OrderDate >= startDate);

            if (endDate.HasValue)
                whereClause = whereClause.And(t => t.OrderDate <= endDate);

            if (includeLisData)
                whereClause = whereClause.And(t => clientIds.Contains(t.PatientClientId));

            // Define the base query for Orders
            var baseQuery = _context.GetRepository<Order>().GetAll(false).Where(whereClause);

            // Get the TestRuns inside a variable to facilitate the query
            var results = _context.GetRepository<TestRun>().GetAll(false);

            // GroupJoin followed by DefaultIfEmpty and SelectMany acts as a left outer join, so a
            // test whose ValidRunId matches no run still yields a result row, with only the test
            // fields set.
            var incompleteExpresion = baseQuery.Select(a => new StatisticalOrderDTO
            {
                Id = a.Id,
                OrderId = a.Id,
                OrderCode = a.CodeValue,
                OrderDate = a.OrderDate,
                CollectionDate = a.CollectionDate,
                Status = a.Status,
                BillingStatus = a.BillingStatus,
                Results = a.Tests.GroupJoin(
                    results,
                    test => test.ValidRunId,
                    result => result.Id,
                    (test, result) => new { Test = test, Result = result.DefaultIfEmpty() })
                    .SelectMany(
                    r => r.Result,
                    (r, result) => new StatisticalResultDTO
                    {
                        TestId = r.Test.TestId,
                        TestCode = r.Test.Test.Code,
                        TestName = r.Test.Test.ShortName,
                        TestType = r.Test.Test.Type,
                        Released = r.Test.Released,
                        Status = r.Test.Status,
                        MicroFlag = r.Test.MicroFlag,
                        Result = result.Result,
                        Cutoff = result.Cutoff,
                        Flag = result.Flag,
                        ReportAs = result.ReportAs,
                        SpecialResult = result.SpecialResult,
                        ToxicologyVerificationValue = result.ToxicologyVerificationValue
                    })
            });

            // ToList runs the query here, while the context is still open, rather than returning a
            // deferred query that would fail after Dispose.
            var expression = incompleteExpresion.ToList();

            return expression;
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
