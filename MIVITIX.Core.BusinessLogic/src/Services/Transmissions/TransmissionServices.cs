/*
 * Lets callers query the vwTransmissions view, narrow it by client and then shape it into
 * TransmissionlogDTO, all on one Entity Framework unit of work created in the constructor.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Transmissions;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Views;
using MIVITIX.Core.DataTransferObjects.Transmissions;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    public class TransmissionServices : ITransmissionServices
    {
        private readonly IUnitOfWork _context;

        public TransmissionServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Returns a function rather than a query, so the caller first filters the view query and
        /// then applies this to get DTOs, with AutoMapper's mapping built into the query.
        /// </summary>
        public Func<IQueryable<vwTransmissions>, IQueryable<TransmissionlogDTO>> GetAll()
        {
            return x => x.ProjectTo<TransmissionlogDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<vwTransmissions> GetViewTransmissionAll()
        {
            return _context.GetRepository<vwTransmissions>().GetAll(true);
        }

        public Expression<Func<vwTransmissions, bool>> GetClientFilter(IEnumerable<int> clientIds)
        {
            // This subquery is captured here, not run. The returned predicate keeps view rows
            // whose Id belongs to a Transmission with any client in clientIds, so an empty
            // clientIds matches no rows.
            var query = _context.GetRepository<Transmission>().GetAll(false).Where(x => x.Clients.Any(t => clientIds.Contains(t.Id))).Select(t => t.Id);
            return t => query.Contains(t.Id);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
