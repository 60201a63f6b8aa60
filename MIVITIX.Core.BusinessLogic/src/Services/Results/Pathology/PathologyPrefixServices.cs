/*
 * Links pathology prefixes to orders and exposes all prefixes as a DTO query.
 * UpdatePrefixesMultipleOrders only adds missing links across many orders. UpdatePrefixesOrder
 * makes one order's links match the given ids, both adding and removing. Both methods load
 * entities through the shared _context, edit each order's PrefixesPathology in memory, then save
 * with one BulkCommit.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Projections;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    public partial class PathologyPrefixServices : IBasicOperationService<PathologyPrefixDTO>, IDisposable, IPathologyPrefixServices
    {
        /// <summary>
        /// Created in the constructor and released in Dispose; all reads and commits in this class
        /// go through it.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PathologyPrefixServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<PathologyPrefixDTO> GetAll()
        {
            // ProjectTo puts the DTO mapping into the query itself, which runs only when
            // enumerated, so the result must be enumerated before Dispose.
            return _context.GetRepository<PathologyPrefix>().GetAll(true).ProjectTo<PathologyPrefixDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public void UpdatePrefixesMultipleOrders(IEnumerable<int> orderIds, IEnumerable<int> prefixIds)
        {
            // Listed once because the ids are read again for the prefix fetch and for each order's
            // Except.
            var prefixesIdsList = prefixIds.ToList();

            // Prefixes are fetched once for all orders, with one GetById call per Split(1000)
            // group; an id with no matching prefix yields nothing and is never added.
            var prefixes = (from chunkIds in prefixesIdsList.Split(1000)
                            from prefix in _context.GetRepository<PathologyPrefix>().GetById(chunkIds, false, 1000)
                            select prefix).ToList();

            // The null filter skips order ids that were not found.
            foreach (var order in (from chunkIds in orderIds.ToList().Split(1000)
                                   from o in _context.GetRepository<Order>().GetById(chunkIds, false, 1000)
                                   where o != null
                                   select o))
            {
                // Only ids the order lacks are added, and nothing is removed. Example: requested
                // {1, 2, 3} and linked {2, 5} give toInsert {1, 3}, and 5 stays. Except also drops
                // duplicate requested ids.
                var toInsert = prefixesIdsList.Except(order.PrefixesPathology.Select(x => x.Id)).ToList();

                foreach (var prefix in prefixes.Where(x => toInsert.Contains(x.Id)))
                {
                    order.PrefixesPathology.Add(prefix);
                }
            }

            // A single commit saves the new links for all orders together.
            _context.BulkCommit(true);
        }

        public void UpdatePrefixesOrder(int orderId, IEnumerable<int> prefixIds)
        {
            var prefixesIdsList = prefixIds.ToList();
            var order = _context.GetRepository<Order>().GetById(orderId);

            // A missing order returns early, and nothing is saved.
            if (order == null)
            {
                return;
            }

            // Ids are copied before any removal so both differences use the original links.
            // Example: requested {1, 2} and linked {2, 3} remove 3 and add 1, leaving {1, 2}; an
            // empty request removes every link.
            var insertedPrefixesIds = order.PrefixesPathology.Select(x => x.Id).ToList();

            var toInsert = prefixesIdsList.Except(insertedPrefixesIds).ToList();
            // ToList fixes the removal set before the loop edits PrefixesPathology.
            foreach (var id in insertedPrefixesIds.Except(prefixesIdsList).ToList())
            {
                var prefix = order.PrefixesPathology.SingleOrDefault(x => x.Id == id);
                if (prefix != null)
                {
                    order.PrefixesPathology.Remove(prefix);
                }
            }

            // Only the missing prefixes are loaded, grouped by Split(1000) as above.
            foreach (var prefix in from chunkIds in toInsert.Split(1000)
                                   from p in _context.GetRepository<PathologyPrefix>().GetById(chunkIds, false, 1000)
                                   select p)
            {
                order.PrefixesPathology.Add(prefix);
            }

            _context.BulkCommit(true);
        }
        /// <summary>
        /// The grids read PathologyPrefixDTO through GetAll only; this service adds, edits and validates none.
        /// </summary>
        bool IBasicOperationService<PathologyPrefixDTO>.Add(PathologyPrefixDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyPrefixDTO>.Edit(PathologyPrefixDTO instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyPrefixDTO>.Edit(global::System.Collections.Generic.IEnumerable<PathologyPrefixDTO> instance) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyPrefixDTO>.Validate(PathologyPrefixDTO entity, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PathologyPrefixDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
        bool IBasicOperationService<PathologyPrefixDTO>.Validate<TProperty>(global::System.Linq.Expressions.Expression<global::System.Func<PathologyPrefixDTO, TProperty>> fieldSelector, TProperty propertyValue, out global::System.Collections.Generic.List<string> messages, out global::System.Linq.Expressions.Expression<global::System.Func<PathologyPrefixDTO, bool>> duplicateExpression) => throw new global::System.NotSupportedException();
    }
}
