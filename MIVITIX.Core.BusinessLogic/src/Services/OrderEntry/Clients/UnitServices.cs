/*
 * Exposes Unit records as read-only UnitDTO queries. A unit of work built from the connection
 * string supplies the Unit repository, and GetAll projects it through the shared AutoMapper
 * configuration. Every add, edit and validate operation throws NotSupportedException, so callers
 * can only read.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry.Clients
{
    public class UnitServices : IBasicOperationService<UnitDTO>, IDisposable
    {
        /// <summary>
        /// Owned by this instance and released in Dispose.
        /// </summary>
        private readonly IUnitOfWork _context;
        public UnitServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }


        public bool Add(UnitDTO instance)
        {
            throw new NotSupportedException();
        }

        public bool Edit(UnitDTO instance)
        {
            throw new NotSupportedException();
        }

        public bool Edit(IEnumerable<UnitDTO> instance)
        {
            throw new NotSupportedException();
        }

        public IQueryable<UnitDTO> GetAll()
        {
            // The IQueryable is deferred and runs only when enumerated, so enumerate it before
            // Dispose releases the context. ProjectTo folds the mapping into the query itself.
            return _context.GetRepository<Unit>().GetAll(true).ProjectTo<UnitDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(UnitDTO entity, out List<string> messages, out Expression<Func<UnitDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }

        public bool Validate<TProperty>(Expression<Func<UnitDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<UnitDTO, bool>> duplicateExpression)
        {
            throw new NotSupportedException();
        }


        public void Dispose()
        {
             // The null-conditional call makes a second Dispose call harmless here.
             _context?.Dispose();
        }
    }
}
