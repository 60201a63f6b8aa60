/*
 * Forwards every call to an inquiry data-access object that this service owns and disposes. The
 * list-returning methods call ToList so the query runs before returning. GetAll returns a deferred
 * query and GetOrderHistoryFilter returns an expression, both for the caller to compose.
 */
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.BusinessLogic.Services.Results
{
    public class InquiryService : IInquiryService, ISearchOperationService<OrderDTO>
    {
        private readonly IDAOInquiry _dao;
        /// <summary>
        /// Accepts "1:" followed by a positive integer without a leading zero: "1:64" matches,
        /// while "1:064" and "1:0" do not.
        /// </summary>
        private readonly Regex _titerMask = new Regex(@"^1:[1-9][0-9]*$");

        public InquiryService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOInquiry(connectionString, configuration);
        }

        public void Dispose()
        {
            ((IDisposable)_dao)?.Dispose();
        }

        public IEnumerable<OrderDTO> GetOrders(IEnumerable<int> orderIds)
        {
            // Materialized here so the results do not depend on the data-access object staying
            // open.
            return _dao.GetOrders(orderIds).ToList();
        }

        public IEnumerable<OrderMicrobiologyResultDTO> GetMicroResult(IEnumerable<int> orderIds)
        {
            return _dao.GetMicrobiologyResult(orderIds).ToList();
        }

        public IEnumerable<OrderResultDTO> GetResult(IEnumerable<int> orderIds)
        {
            return _dao.GetResults(orderIds).ToList();
        }

        public bool HaveTestReleased(IEnumerable<int> ids)
        {
            return _dao.HaveTestReleased(ids);
        }

        public bool AllOrderPendingOrUnreleased(IEnumerable<int> ids, bool includeStandard, bool includeMicrobiology, bool includeToxicology, bool includeNarrative)
        {
            return _dao.AllOrderPendingOrUnreleased(ids, includeStandard, includeMicrobiology, includeToxicology, includeNarrative);
        }

        public IQueryable<OrderDTO> GetAll()
        {
            return _dao.GetAllOrders();
        }

        public int TotalRows()
        {
            // Builds a fresh orders query and counts it through the query provider.
            return _dao.GetAllOrders().Count();
        }

        public Expression<Func<OrderDTO, bool>> GetOrderHistoryFilter(int patientId, int testId, TimeSpan timeSpan)
        {
            return _dao.GetOrderHistoryFilter(patientId, testId, timeSpan);
        }
    }
}
