/*
 * Declares the data-access contract for requisition tests, on top of IDAO<RequisitionTest>.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public interface IDAORequisitionTest : IDAO<RequisitionTest>
    {
        /// <summary>
        /// The filter is an expression tree over the entity, so a query provider can translate the
        /// caller's predicate. Matches come back as DTOs rather than entities.
        /// </summary>
        IEnumerable<RequisitionTestDTO> GetByFilter(Expression<Func<RequisitionTest, bool>> filter);
        void UpdateOrderingPhysicianByStandingOrder(IEnumerable<int> standingOrderIds, int orderingPhysicianId);
        IEnumerable<DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO> GetOrderRequisitionResults(IEnumerable<int> Ids);
    }
}
