/*
 * Serves the toxicology order search: it opens its own Entity Framework unit of work, reads the
 * toxicology order view projected to DTOs, and offers filters that the caller applies to that
 * query. Id-set filters are delegated to a common filter helper sharing the same unit of work. The
 * code range, worksheet, instrument and pending-result filters are built here as DTO predicates.
 * Dispose releases the unit of work.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;

using MIVITIX.Core.BusinessLogic.Enums;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views;

using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;

using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Search
{
    public class ToxicologyOrderSearchServices : IToxicologyOrderSearchServices, ISearchOperationService<ToxicologyOrderDTO>
    {
        private readonly IUnitOfWork _context;
        /// <summary>
        /// Built on _context, so its subqueries come from the same context as GetAll and can be
        /// composed with it.
        /// </summary>
        private readonly OrderSearchCommonFilters _filters;

        public ToxicologyOrderSearchServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
            _filters = new OrderSearchCommonFilters(_context);
        }

        public IQueryable<ToxicologyOrderDTO> GetAll()
        {
            // AutoMapper ProjectTo turns the view query into a DTO select, so the mapping runs
            // inside the database query rather than on loaded entities.
            return _context.GetRepository<vwToxicologyOrder>().GetAll(true).ProjectTo<ToxicologyOrderDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
        public void Dispose()
        {
            _context?.Dispose();
        }

        public int TotalRows()
        {
            // Counts view rows directly instead of the projected query, so the count runs without
            // the DTO mapping.
            return _context.GetRepository<vwToxicologyOrder>().GetAll(true).Count();
        }

        #region Order Created Elements FIlters


        public IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types)
        {
            return _filters.GetOrderTestTypeToFilter(types);
        }

        public IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {
            return _filters.GetOrderFlagsToFilter(flags);
        }

        public IQueryable<int> GetOrderTestToFilter(Dictionary<int, TestStatus> dictionary)
        {
            return _filters.GetOrderTestToFilter(dictionary);
        }

        public IQueryable<int> GetOrderPhysiciansToFilter(IEnumerable<int> physicianIds)
        {
            return _filters.GetOrderPhysiciansToFilter(physicianIds);
        }

        public IQueryable<int> GetOrderHoldResultToFilter()
        {
            return _filters.GetOrderHoldResultToFilter();
        }

        public IQueryable<int> GetOrderHoldBillingToFilter()
        {
            return _filters.GetOrderHoldBillingToFilter();
        }

        public Expression<Func<ToxicologyOrderDTO, bool>> GetOrdersCodeRangeToFilter(string codeFrom, string codeTo)
        {
            int? idFrom = null;
            // Seed that matches only an Id of 0, returned when neither code finds an order.
            Expression<Func<ToxicologyOrderDTO, bool>> query = t => t.Id == 0;

            if (!string.IsNullOrEmpty(codeFrom))
            {
                // Runs a query immediately: the smallest id among orders whose code contains
                // codeFrom anywhere, not only as a prefix. The nullable cast makes Min yield null
                // instead of throwing when nothing matches.
                idFrom = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>()
                    .GetAll(false)
                    .Where(t => t.CodeValue.Contains(codeFrom))
                    .Min(t => (int?)t.Id);

                if (idFrom.HasValue)
                {
                    query = t => t.Id >= idFrom;
                }
            }

            if (!string.IsNullOrEmpty(codeTo))
            {
                var idTo = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Order>()
                    .GetAll(false)
                    .Where(t => t.CodeValue.Contains(codeTo))
                    .Max(t => (int?)t.Id);

                if (idTo.HasValue)
                {
                    // Joins the upper bound onto the lower one with And when both exist; otherwise
                    // the upper bound becomes the sole condition. For example, codeFrom matching
                    // ids 40 and 55 and codeTo matching 90 and 120 gives Id >= 40 and Id <= 120.
                    query = idFrom.HasValue ? query.And(t => t.Id <= idTo) : t => t.Id <= idTo;
                }
            }

            return query;
        }


        public Expression<Func<ToxicologyOrderDTO, bool>> GetOrdersWorksheetToFilter(IEnumerable<int> worksheetIds)
        {
            var query = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetAll(false)
                                    .Where(x => worksheetIds.Contains(x.Test.WorksheetId.Value))
                                    .Select(t => t.OrderId);

            // The returned predicate embeds the unexecuted order-id query, so it becomes a
            // subquery when applied to a query from the same context.
            return t => query.Contains(t.Id);
        }


        public Expression<Func<ToxicologyOrderDTO, bool>> GetOrdersInstrumentToFilter(IEnumerable<string> instruments)
        {
            // Keeps orders with a test linked to any instrument whose name is in the list.
            var query = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>().GetAll(false)
                                    .Where(x => x.Test.Instruments.Any(i => instruments.Contains(i.Instrument.Name)))
                                    .Select(t => t.OrderId);

            return t => query.Contains(t.Id);
        }

        public IQueryable<int> GetOrdersEmployeeToFilter(IEnumerable<int> ids)
        {
            return _filters.GetOrdersEmployeeToFilter(ids);
        }
        public Expression<Func<ToxicologyOrderDTO, bool>> GetOrderPendingResult()
        {
            // Panel tests are left out, so only pending non-panel tests mark an order as awaiting
            // results.
            IQueryable<int> pendings = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests.M2MOrderTest>()
                                    .GetAll(false)
                                    .Where(t => t.Test.Type != TestType.Panel && t.Status == TestStatus.Pending)
                                    .Select(t => t.OrderId);

            return t => pendings.Contains(t.Id);
        }

        #endregion Account Lab Order Created Elements FIlters

    }
}
