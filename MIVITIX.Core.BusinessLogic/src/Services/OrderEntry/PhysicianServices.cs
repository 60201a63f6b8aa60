/*
 * Provides read-only physician lookups over an Entity Framework unit of work, projecting Physician
 * entities to PhysicianDTO with AutoMapper so callers get DTOs rather than entities. It implements
 * the basic-operation interface, but its write and validation members throw. GetPhysicianByIds
 * queries large id sets in groups.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{

    public class PhysicianServices: IPhysicianServices, Interfaces.IBasicOperationService<PhysicianDTO>
    {
        private readonly IUnitOfWork _context;

        public PhysicianServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<PhysicianDTO> GetAll()
        {
            return _context.GetRepository<Physician>()
                .GetAll(true)
                .ProjectTo<PhysicianDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        // Query only: the physician pickers read GetAll; nothing is written through this service.
        public bool Add(PhysicianDTO instance) => throw new NotSupportedException();

        public bool Edit(PhysicianDTO instance) => throw new NotSupportedException();

        public bool Edit(IEnumerable<PhysicianDTO> instance) => throw new NotSupportedException();

        public bool Validate(PhysicianDTO entity, out List<string> messages, out Expression<Func<PhysicianDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        public bool Validate<TProperty>(Expression<Func<PhysicianDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<PhysicianDTO, bool>> duplicateExpression) => throw new NotSupportedException();

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Ids are split into chunks of up to 1000, and each chunk becomes its own query with a
        /// Contains filter, which keeps every IN list bounded. For 2,500 ids that makes three
        /// queries of 1000, 1000 and 500 ids, whose results SelectMany joins in order. The chunk
        /// queries run lazily as the result is enumerated, so it must be enumerated before Dispose
        /// releases the context.
        /// </summary>
        public IEnumerable<PhysicianDTO> GetPhysicianByIds(IEnumerable<int> physicianIds)
        {
            return physicianIds.Split<int>(1000).SelectMany(chunks =>
                _context.GetRepository<Physician>().GetAll(true).Where(t=> chunks.Contains(t.Id))
                .ProjectTo<PhysicianDTO>(DataAccessMapper.Instance.ConfigurationProvider));
        }
    }
}
