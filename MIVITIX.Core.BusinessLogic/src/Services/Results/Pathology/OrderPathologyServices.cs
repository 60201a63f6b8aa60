/*
 * Supplies extra pathology data for a set of orders after filling in any missing pathology
 * prefixes. GetOrderXtraInfo first runs UpdateDefaultOrderPrefixes. That method loads the active
 * orders among the ids that have no prefixes yet, copies onto each order the prefixes of its
 * tests, and saves with BulkCommit. Only then does GetOrderXtraInfo build the projection of those
 * orders to OrderPathologyXtraDTO. Both steps share one unit of work, which the service disposes.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Pathology;
using MIVITIX.Core.DataTransferObjects.Results.Pathology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Pathology
{
    public class OrderPathologyServices : IOrderPathologyServices
    {
        private readonly IUnitOfWork _context;

        /// <inheritdoc />
        public OrderPathologyServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <inheritdoc />
        public OrderPathologyServices(IUnitOfWork context)
        {
            _context = context;
        }

        /// <inheritdoc />
        public void Dispose()
        {
            // The unit of work is disposed even when it was passed in, so the caller must not use
            // it after disposing this service.
            _context?.Dispose();
        }

        public IQueryable<OrderPathologyXtraDTO> GetOrderXtraInfo(IEnumerable<int> ids)
        {
            UpdateDefaultOrderPrefixes(ids);

            // The chunk queries are joined in memory and wrapped with AsQueryable, so they run
            // only when the caller enumerates the result, and the service must not be disposed
            // before then.
            return ids.Split(chunkSize: 1000).SelectMany(chunk => _context.GetRepository<Order>()
                .GetAll(noTracking: false)
                .Where(x => chunk.Contains(x.Id))
                .ProjectTo<OrderPathologyXtraDTO>(DataAccessMapper.Instance.ConfigurationProvider)).AsQueryable();
        }

        /// <summary>
        /// Update the default order and their prefixes.
        /// </summary>
        /// <param name="ids">All the ids of orders' default prefixes to update.</param>
        private void UpdateDefaultOrderPrefixes(IEnumerable<int> ids)
        {
            foreach (var order in ids.Split(chunkSize: 1000).SelectMany(chunk => GetOrdersByIds(chunk)))
            {
                // Get the existing prefix Ids in the order
                var prefixesInOrder = order.PrefixesPathology
                    .Select(t => t.Id)
                    .ToArray();

                // Exclude the prefixes already present in the order
                foreach (var prefix in order.Tests.SelectMany(t => t.Test.PathologyPrefixes).Where(t => !prefixesInOrder.Contains(t.Id)).ToList())
                {
                    order.PrefixesPathology.Add(prefix);
                }
            }

            _context.BulkCommit();
        }

        /// <summary>
        /// Get order by ids.
        /// </summary>
        private IEnumerable<Order> GetOrdersByIds(IEnumerable<int> chunk)
        {
            return _context.GetRepository<Order>()
                .GetAll(noTracking: false)
                .Where(t => t.PrefixesPathology.Any() == false &&
                            t.Status == OrderStatus.Active)
                .Where(x => chunk.Contains(x.Id));
        }
    }
}
