/*
 * Reads collection sites as DTOs through an Entity Framework unit of work that each instance opens
 * from the connection string. The configuration argument is accepted to match the other services'
 * constructor shape. GetAll returns a deferred query built on the instance's context. That context
 * is released in Dispose, so results must be enumerated first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common.CollectionSites;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    public class CollectionSiteServices : ICollectionSiteServices
    {

        /// <summary>
        /// Owned by this instance. Every repository query is built on it and stays bound to it
        /// until Dispose.
        /// </summary>
        protected readonly IUnitOfWork _context;

        #region Constructor and Dispose
        public CollectionSiteServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }


        /// <summary>
        /// Ends the unit of work. A query still being enumerated from GetAll cannot be used after
        /// this.
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }
        #endregion
        public bool Add(CollectionSiteDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(CollectionSiteDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<CollectionSiteDTO> instance)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// ProjectTo turns the AutoMapper mapping into the query's select, so only the columns the
        /// DTO needs are read. Nothing runs until the caller enumerates the result.
        /// </summary>
        public IQueryable<CollectionSiteDTO> GetAll()
        {

            return _context.GetRepository<CollectionSite>().GetAll()
                .ProjectTo<CollectionSiteDTO>(DataAccessMapper.Instance.ConfigurationProvider);

        }

        public bool Validate(CollectionSiteDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<CollectionSiteDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<CollectionSiteDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<CollectionSiteDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }
    }
}
