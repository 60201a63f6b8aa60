/*
 * Reads salesmen as DTOs through an Entity Framework unit of work opened from the connection
 * string. The configuration argument is accepted to keep the same constructor shape as the other
 * services. The class implements the basic-operation service contract for salesman DTOs. Reads go
 * through GetAll, which projects the repository query with the shared AutoMapper configuration.
 * The instance owns the unit of work and ends it in Dispose, so any query from GetAll must be
 * enumerated before then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class SalesmanServices : IBasicOperationService<SalesmanDTO>, IDisposable
    {
        /// <summary>
        /// Every query is built on this context, and it lives until Dispose.
        /// </summary>
        private readonly IUnitOfWork _context;

        public SalesmanServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public bool Add(SalesmanDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(SalesmanDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<SalesmanDTO> instance)
        {
            throw new NotImplementedException();
        }

        public IQueryable<SalesmanDTO> GetAll()
        {
            // ProjectTo places the DTO mapping inside the query, so only mapped columns are read
            // when the caller enumerates it.
            return _context.GetRepository<Salesman>().GetAll().ProjectTo<SalesmanDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(SalesmanDTO entity, out List<string> messages, out Expression<Func<SalesmanDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(Expression<Func<SalesmanDTO, TProperty>> fieldSelector, TProperty propertyValue,
            out List<string> messages, out Expression<Func<SalesmanDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            // The null-conditional keeps Dispose from throwing when the context is absent.
            _context?.Dispose();
        }
    }
}
