/*
 * Declares data access for results stored as M2MOrderTest rows: read methods return ResultDTO and
 * update methods take it back. Lookups by result, lookups by order and release-field updates each
 * come as an overload for one item and an overload for a collection.
 */
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Services.Results
{
    public interface IDAOResult : IDAO<M2MOrderTest>
    {
        DataTransferObjects.Results.ResultDTO GetResultById(int resultId);
        IEnumerable<DataTransferObjects.Results.ResultDTO> GetResultById(IEnumerable<int> resultIds);
        IEnumerable<DataTransferObjects.Results.ResultDTO> GetResultsByOrder(int orderId);
        IEnumerable<DataTransferObjects.Results.ResultDTO> GetResultsByOrder(IEnumerable<int> orderIds);
        void UpdateReleaseFields(DataTransferObjects.Results.ResultDTO result);
        void UpdateReleaseFields(IEnumerable<DataTransferObjects.Results.ResultDTO>results);
        void UpdateResultsFields(IEnumerable<DataTransferObjects.Results.ResultDTO> results);
        IEnumerable<OrderRequisitionResultDTO> GetOrderRequisitionResults(IEnumerable<int> ids);
        /// <summary>
        /// AddDocuments pairs many ids with one documentIds collection, whereas UpdateDocuments
        /// takes a single id.
        /// </summary>
        void AddDocuments(IEnumerable<int> ids, IEnumerable<int> documentIds);
        void UpdateDocuments(int id, IEnumerable<int> documentIds);
    }
}
