/*
 * Serves states as StateDTO projections from an Entity Framework unit of work, narrowing them to
 * active states for GetActives and GetById. A state data-access object, created alongside the unit
 * of work, answers entity queries and lookups by country and state code. Both are created in the
 * constructor from the same connection string and released together in Dispose.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ZipCodes.States;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Locations
{
    public class StateService : IStateService
    {
        private readonly IDAOState _dao;
        /// <summary>
        /// Used only in the constructor to build the unit of work.
        /// </summary>
        private readonly string _connectionString;
        private readonly IUnitOfWork _context;

        public StateService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOState(connectionString, configuration);
            _connectionString = connectionString;
            _context =  new EfUnitOfWork(_connectionString);
        }

        public void Dispose()
        {
            _dao?.Dispose();
            _context?.Dispose();
        }

        public IQueryable<State> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<StateDTO> GetActives()
        {
            // The Active filter is added on top of the no-tracking projection from GetAll, so
            // callers receive one composed query.
            return GetAll().Where(s => s.Active);
        }

        public StateDTO GetById(int id)
        {
            // Returns null when the id does not exist or belongs to an inactive state.
            return GetActives().Where(s => s.Id == id).FirstOrDefault();
        }

        public bool Add(StateDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(StateDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<StateDTO> instance)
        {
            throw new NotImplementedException();
        }

        public IQueryable<StateDTO> GetAll()
        {
            // With noTracking and ProjectTo, the results are StateDTO objects built by the query
            // itself; changing them does not alter anything tracked by this context.
            return  this._context.GetRepository<State>().GetAll(noTracking: true).ProjectTo<StateDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(StateDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<StateDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<StateDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<StateDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }


        public StateDTO GetBy(int countryId, string stateCode)
        {
            // Goes to the data-access object rather than GetActives, so active filtering here is
            // whatever that object applies.
            return _dao.GetBy(countryId, stateCode);
        }
    }
}
