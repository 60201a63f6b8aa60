/*
 * Declares inquiry queries over M2MOrderTest: order, microbiology and result DTOs fetched by order
 * ids, two yes/no checks over a set of ids, and an order query with a history predicate for it.
 */
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Results.Inquiry
{
    public interface IDAOInquiry : IDAO<M2MOrderTest>
    {
        IEnumerable<OrderDTO> GetOrders(IEnumerable<int> orderIds);
        IEnumerable<OrderMicrobiologyResultDTO> GetMicrobiologyResult(IEnumerable<int> orderIds);
        IEnumerable<OrderResultDTO> GetResults(IEnumerable<int> orderIds);
        bool HaveTestReleased(IEnumerable<int> ids);
        /// <summary>
        /// The four include flags are independent booleans with no defaults, so every call must
        /// decide each category explicitly.
        /// </summary>
        bool AllOrderPendingOrUnreleased(IEnumerable<int> ids, bool includeStandard, bool includeMicrobiology, bool includeToxicology, bool includeNarrative);
        IQueryable<OrderDTO> GetAllOrders();
        /// <summary>
        /// Builds a predicate over OrderDTO that can be passed to Where on the IQueryable from
        /// GetAllOrders. timeSpan is a duration, not a point in time.
        /// </summary>
        Expression<Func<OrderDTO, bool>> GetOrderHistoryFilter(int patientId, int testId, TimeSpan timeSpan);
    }
}
