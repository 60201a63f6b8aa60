/*
 * Declares a disposable result service: reads results and release data by result or order ids,
 * moves results through review, cancel review, release, preliminary release and rerun, and
 * attaches documents. The state-change methods take id collections, so many results change in one
 * call.
 */
using MIVITIX.Core.DataTransferObjects.Results;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Results
{
    public interface IResultServices : IDisposable
    {
        /// <summary>
        /// filter defaults to null and is an expression over ResultDTO, so a LINQ provider can
        /// apply it in the query; the two order-id reads take the same kind of optional filter.
        /// </summary>
        IEnumerable<ResultDTO> GetResultById(
            IEnumerable<int> resultIds,
            Expression<Func<ResultDTO, bool>> filter = null
        );

        IEnumerable<ResultDTO> GetResultByOrderId(
            IEnumerable<int> orderIds,
            Expression<Func<ResultDTO, bool>> filter = null
        );

        IEnumerable<ResultReleaseDTO> GetResultReleaseByOrderId(
            IEnumerable<int> orderIds,
            Expression<Func<ResultReleaseDTO, bool>> filter = null
        );

        /// <summary>
        /// Takes an IReadOnlyCollection; CancelReview takes the same kind of ids.
        /// </summary>
        void Review(IReadOnlyCollection<int> resultIds);

        void CancelReview(IReadOnlyCollection<int> resultIds);

        /// <summary>
        /// releasedById defaults to null, so callers may omit who released; PreliminaryRelease
        /// takes the same optional argument.
        /// </summary>
        void Release(
            IReadOnlyCollection<int> resultIds,
            int? releasedById = null
        );

        void PreliminaryRelease(
            IReadOnlyCollection<int> resultIds,
            int? releasedById = null
        );

        /// <summary>
        /// All trailing arguments have defaults: no additional info, LocationType.Web as origin,
        /// and no user id.
        /// </summary>
        void MarkForRerun(
            IEnumerable<int> resultIds,
            UpdatedResultAdditionalInfoDTO additionalInfo = null,
            LocationType origin = LocationType.Web,
            int? userId = null
        );

        /// <summary>
        /// Works on one result with a document id sequence, while AddDocuments takes many results
        /// and documents at once.
        /// </summary>
        void UpdateDocuments(
            int resultId,
            IEnumerable<int> documentIds
        );

        void AddDocuments(
            IEnumerable<int> resultIds,
            IEnumerable<int> documentIds
        );
    }
}
