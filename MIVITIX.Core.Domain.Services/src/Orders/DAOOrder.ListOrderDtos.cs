/*
 * Turns a query of orders into a query of order transfer objects. Each object carries the order's
 * status, its cancellation reason ids, release data for each test, and the test selections of each
 * additional copy. Nothing runs here; the projection executes only when the caller enumerates the
 * result.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Orders;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Projections.OrderEntry;
using System;
using System.Data.Entity.Infrastructure;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Transmissions.AdditionalCopies;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Services.Orders
{
    public partial class DAOOrder : DAO<Order>, IDAOOrder
    {
        /// <summary>
        /// Returns a deferred query, so callers can still filter, sort or page it. When q comes
        /// from an Entity Framework context, the nested lists are filled by the same database query
        /// rather than loaded one navigation at a time.
        /// </summary>
        public IQueryable<OrderDTO> ListOrderDtos(IQueryable<Order> q)
        {
            // Tests of type OPT or Abg are left out of OrderTest only. The tests listed under each
            // additional copy are projected without that filter.
            return q.Select(l => new OrderDTO
            {
                Id = l.Id,
                Status = l.Status,
                CancellationReasons = l.CancellationReasons.Select(x => x.Id).ToList(),
                OrderTest = l.Tests.Where(x=>x.Test.Type != TestType.OPT && x.Test.Type != TestType.Abg).Select(x => new M2MOrderTestDTO
                {
                    Id = x.Id,
                    Status = x.Status,
                    ReleaseDate = x.ReleasedDate,
                    PreliminaryReleasedDate = x.PreliminaryReleasedDate,
                    TestType = x.Test.Type,
                    Cancelled = x.Cancelled,
                }).ToList(),
                AdditionalCopies = l.AdditionalCopies.Select(x => new OrderAdditionalCopyDTO
                {
                    Id = x.Id,
                    Status = x.Status,
                    Tests = x.Tests.Select(s => new TestSelectedDTO
                    {
                        Id = s.Id,
                        IsSelected = s.IsSelected,
                    }).ToList(),
                }).ToList(),
                OnlineAckDateTime = l.OnlineAckDateTime,
                OnlineAckUser = l.OnlineAckUser,
            });
        }
    }
}
