/*
 * Reads transmission destinations through a generic Entity Framework unit of work instead of a
 * DAO, implementing IBasicOperationService for DestinationDTO. GetAll is the read path, and
 * Dispose releases the unit of work that the constructor creates from the connection string.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Transmissions;

namespace MIVITIX.Core.BusinessLogic.Services.Transmissions
{
    public class DestinationServices : IBasicOperationService<DestinationDTO>
    {
        /// <summary>
        /// Created per service instance and disposed in Dispose; GetAll draws its Destination
        /// repository from it.
        /// </summary>
        private readonly IUnitOfWork _context;
        
        public DestinationServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }
        
        public bool Add(DestinationDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(DestinationDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<DestinationDTO> instance)
        {
            throw new NotImplementedException();
        }

        public IQueryable<DestinationDTO> GetAll()
        {
            // ProjectTo folds the DataAccessMapper mapping into the query itself, so the query
            // provider shapes destinations into DestinationDTO instead of loading entities and
            // mapping them afterwards.
            return _context.GetRepository<Destination>()
                .GetAll(true)
                .ProjectTo<DestinationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(DestinationDTO entity, out List<string> messages, out Expression<Func<DestinationDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(Expression<Func<DestinationDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out Expression<Func<DestinationDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
