/*
 * Reads and updates requisition tests. It projects filtered tests to small DTOs, returns result
 * summaries for a set of requisitions, and moves tests from given standing orders to a new
 * ordering physician. The physician change runs a bulk update through the context, then links the
 * physician to each affected requisition before one final commit.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.DataTransferObjects.Results.OrderRequisition;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.Domain.Services.Requisitions
{
    public class DAORequisitionTest : DAO<RequisitionTest>, IDAORequisitionTest
    {
        public DAORequisitionTest(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public DAORequisitionTest(EfUnitOfWork context) : base(context)
        {
        }

        public IEnumerable<RequisitionTestDTO> GetByFilter(Expression<Func<RequisitionTest, bool>> filter)
        {
            // Projection stays an IQueryable, so the filter and Select run as one query fetching
            // only Id and RequisitionId when the caller enumerates it.
            return Projection(GetAll(true).Where(filter));
        }

        public IEnumerable<OrderRequisitionResultDTO> GetOrderRequisitionResults(
            IEnumerable<int> Ids)
        {
            // ToList runs the query at once; an empty Ids collection gives an empty list.
            return GetAll(false).Where(t=> Ids.Contains(t.RequisitionId))
                .Select(x => new OrderRequisitionResultDTO {
                    Id = x.Id,
                    OwnerId = x.RequisitionId,
                    OwnerCode = x.Requisition.CodeValue,
                    TestCode = x.Test.Code,
                    TestName = x.Test.ShortName,
                    TestType = x.Test.Type,
                    Status = x.Status,
                    Comments = x.Comments,
                    ResultType = x.Test.ResultType,
                    Level = x.Level
                }).ToList();
        }
        
        private IQueryable<RequisitionTestDTO> Projection(IQueryable<RequisitionTest> query)
        {
            return query
                .Select(x => new RequisitionTestDTO
                {
                    Id = x.Id,
                    RequisitionId = x.RequisitionId
                });
        }

        public void UpdateOrderingPhysicianByStandingOrder(IEnumerable<int> standingOrderIds, int orderingPhysicianId)
        {
            // Copied to a list so the input is enumerated once and the query's Contains works on a
            // concrete collection.
            var ids = standingOrderIds.ToList();

            // Only uncancelled tests from the given standing orders whose requisition has not
            // started are changed.
            var tests = GetAll(false)
                .Where(m => !m.Cancelled && m.StandingOrderOwnerId.HasValue && ids.Contains(m.StandingOrderOwnerId.Value) && m.Requisition.Status == RequisitionStatus.NotStarted).ToList();

            var requisitionTestIds = tests.Select(x => x.Id).ToList();
            // Sets only PhysicianId on rows whose id was collected above.
            _context.Update<RequisitionTest>(x => requisitionTestIds.Contains(x.Id),
                test => new RequisitionTest()
                {
                    PhysicianId = orderingPhysicianId
                });

            // Distinct keeps one entry per requisition when several of its tests match.
            var requisitions = tests.Select(x => x.Requisition).Distinct().ToList();
            var orderingPhysician = _context.GetRepository<Physician>().GetById(orderingPhysicianId);

            foreach (var requisition in requisitions)
            {
                // The check keeps a requisition from being linked to the same physician twice.
                if (!requisition.Physicians.Contains(orderingPhysician))
                {
                    requisition.Physicians.Add(orderingPhysician);
                }
            }
            _context.Commit(true);
        }

    }
}
