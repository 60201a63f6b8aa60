/*
 * Looks up pending requisitions for standing orders by filtering requisition-test rows through a
 * DAO that it creates and owns. It passes result lookups and ordering-physician updates straight
 * to that DAO. The returned queries are deferred, so they run only when the caller enumerates
 * them, and Dispose releases the DAO.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Services.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Tests
{
	public class RequisitionTestService : IRequisitionTestService
	{
		private readonly IDAORequisitionTest _dao;

        public RequisitionTestService(string connectionString, Domain.Data.EntityFramework.Services.SqlConfiguration configuration)
        {
            _dao = new DAORequisitionTest(connectionString, configuration);
        }

        /// <summary>
        /// Not supported: both GetAll and GetActives throw, so callers must use the standing-order
        /// lookups instead.
        /// </summary>
        public IQueryable<RequisitionTestDTO> GetAll()
        {
            throw new NotSupportedException();
        }

        public IQueryable<RequisitionTestDTO> GetActives()
        {
            throw new NotSupportedException();
        }

        public IEnumerable<int> GetPendingRequisitionBySO(int standingOrderId, int testId)
        {
            // Keeps uncancelled rows for this standing order and test whose requisition is
            // Pending. There is no Distinct here, so a requisition appears once for each matching
            // row.
            var xDao = _dao.GetByFilter(m =>
                    m.Cancelled == false
                    && m.StandingOrderOwnerId == standingOrderId && m.TestId == testId
                    && m.Requisition.Status == RequisitionStatus.Pending
                ).Select(x => x.RequisitionId);
            return xDao;
        }

        public IEnumerable<int> GetPendingRequisitionBySO(IEnumerable<int> standingOrderIds)
        {
            // The input is read once into a list that the filter's Contains uses. Rows with no
            // standing-order owner are excluded before Value is read. Distinct makes a requisition
            // linked to several of the given standing orders appear only once.
            var ids = standingOrderIds.ToList();
            var xDao = _dao.GetByFilter(m =>
                    m.Cancelled == false
                    && m.StandingOrderOwnerId != null && ids.Contains(m.StandingOrderOwnerId.Value)
                    && m.Requisition.Status == RequisitionStatus.Pending
                ).Select(x => x.RequisitionId).Distinct();
            return xDao;
        }

        public IEnumerable<DataTransferObjects.Results.OrderRequisition.OrderRequisitionResultDTO> GetOrderRequisitionResults(IEnumerable<int> Ids)
        {
            return _dao.GetOrderRequisitionResults(Ids);
        }



        public void Dispose()
        {
            _dao?.Dispose();

        }

        public void UpdateOrderingPhysicianByStandingOrder(IEnumerable<int> standingOrderIds, int orderingPhysicianId)
        {
            _dao.UpdateOrderingPhysicianByStandingOrder(standingOrderIds, orderingPhysicianId);
        }
    }
}
