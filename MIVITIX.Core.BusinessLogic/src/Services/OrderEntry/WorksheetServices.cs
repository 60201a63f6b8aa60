/*
 * Reads worksheets through a generic Entity Framework unit of work and turns them into
 * WorksheetDTO queries with AutoMapper. The unit of work is created from the connection string
 * alone and is owned by the service, which disposes it. Both read methods build the same
 * repository query, so their results are shaped alike.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class WorksheetServices : IWorksheetServices
    {
        /// <summary>
        /// One unit of work per service instance, built in the constructor and released in Dispose.
        /// </summary>
        private readonly IUnitOfWork _context;

        public WorksheetServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(WorksheetDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(WorksheetDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<WorksheetDTO> instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ProjectTo folds the mapping configured in DataAccessMapper into the query itself, so the
        /// query selects the columns the DTO needs and nothing runs until the result is enumerated.
        /// </summary>
        public IQueryable<WorksheetDTO> GetAll()
        {
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Worksheet>()
                .GetAll(true)
                .ProjectTo<WorksheetDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(WorksheetDTO entity, out List<string> messages, out Expression<Func<WorksheetDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(Expression<Func<WorksheetDTO, TProperty>> fieldSelector, TProperty propertyValue,
            out List<string> messages, out Expression<Func<WorksheetDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        /// <summary>
        /// Builds exactly the query that GetAll builds.
        /// </summary>
        public IQueryable<WorksheetDTO> GetFullyMappedEntities()
        {
            return _context.GetRepository<Domain.Data.Entities.OrderEntry.Worksheet>()
                .GetAll(true)
                .ProjectTo<WorksheetDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
