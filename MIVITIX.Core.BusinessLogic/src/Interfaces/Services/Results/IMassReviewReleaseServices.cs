/*
 * Declares a disposable service for mass review and release: finding order ids, building an order
 * history filter, reading result statuses and loading extra order info.
 */
using MIVITIX.Core.DataTransferObjects.Results.Inquiry;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    public interface IMassReviewReleaseServices : IDisposable
    {
        IEnumerable<int> GetOrderIdBy(int patientId, int testId, TimeSpan timeSpan = default(TimeSpan));
        /// <summary>
        /// Returns an expression rather than results, so it can be passed into a LINQ query over
        /// ReviewReleaseOrderDTO and translated by its provider.
        /// </summary>
        Expression<Func<ReviewReleaseOrderDTO, bool>> GetOrderHistoryFilter(int patientId, TimeSpan timeSpan);
        IEnumerable<OrderResultStatusDTO> GetResultStatus(IEnumerable<int> resultIds);
        /// <summary>
        /// Returns an IQueryable, so callers can keep filtering it, for example with the expression
        /// from GetOrderHistoryFilter.
        /// </summary>
        IQueryable<ReviewReleaseOrderDTO> LoadOrderXtraInfo(IEnumerable<int> orderIds);
    }
}
