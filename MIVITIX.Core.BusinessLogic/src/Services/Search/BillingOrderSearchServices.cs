/*
 * Serves billing order search by reading the vwBillingOrders view through an Entity Framework unit
 * of work and projecting its rows to BillingOrderSearchDTO. Filter requests are handed to an
 * OrderSearchCommonFilters built over the same unit of work, and each returns an IQueryable<int>
 * that callers can compose into their own query before anything runs. GetById loads an explicit id
 * list chunk by chunk. Dispose releases the single unit of work shared by the service and its
 * filters.
 */
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.Billing.Orders;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views.Billing;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Search
{
    public class BillingOrderSearchServices: IBillingOrderSearchServices
    {
        private readonly IUnitOfWork _context;
        /// <summary>
        /// The filters hold this same unit of work, so disposing the service also ends the context
        /// their queries rely on.
        /// </summary>
        private OrderSearchCommonFilters _filters;

        public BillingOrderSearchServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
            _filters = new OrderSearchCommonFilters(_context);
        }

        public IQueryable<BillingOrderSearchDTO> GetAll()
        {
            // The query is returned unexecuted, and ProjectTo builds the DTO mapping into the
            // query itself, so it runs only when the caller enumerates it and only while the
            // service is undisposed.
            return _context
                .GetRepository<vwBillingOrders>()
                .GetAll(true)
                .ProjectTo<BillingOrderSearchDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public int TotalRows()
        {
            // Counts over the same unprojected source as GetAll, so the total ignores any
            // filtering a caller adds later.
            return _context.GetRepository<vwBillingOrders>().GetAll(true).Count();
        }

        public IQueryable<int> GetOrderTestTypeToFilter(IEnumerable<TestType> types)
        {
            return _filters.GetOrderTestTypeToFilter(types);
        }

        public IQueryable<int> GetOrderFlagsToFilter(IEnumerable<string> flags)
        {
            return _filters.GetOrderFlagsToFilter(flags);
        }

        public IQueryable<int> GetOrderTestToFilter(IEnumerable<int> testIds)
        {
            return _filters.GetOrderTestToFilter(testIds);
        }

        /// <summary>
        /// This overload takes a test-to-status map rather than bare test ids and passes it through
        /// unchanged.
        /// </summary>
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
        public IQueryable<int> GetPendingPatientResponsabilityFilter()
        {
            return _filters.GetPendingPatientResponsabilityFilter();
        }

        public IEnumerable<BillingOrderSearchDTO> GetById(IEnumerable<int> ids)
        {
            // Ids are cut into chunks with Split(1000) and each chunk is queried on its own;
            // ToList runs every chunk query now, so the returned list no longer needs the open
            // context.
            return ids.Split(1000)
                .SelectMany(chunk => _context.GetRepository<vwBillingOrders>().GetById(chunk).ProjectTo<BillingOrderSearchDTO>(DataAccessMapper.Instance.ConfigurationProvider))
                .ToList();
        }
    }
}
