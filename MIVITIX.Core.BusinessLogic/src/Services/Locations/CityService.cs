/*
 * Serves city lookups from two sources: an Entity Framework unit of work that projects City rows
 * into CityDTO, and a city data-access object used for entity queries, lookup by state and name,
 * and inserts. GetActives, GetById and GetCitiesByStateId all build on GetAll by adding filters to
 * the same query. Lookup by zip code opens a short-lived ZipCodeService with the stored connection
 * string and configuration. Dispose releases both the data-access object and the unit of work.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Countries;
using MIVITIX.Core.Domain.Services.ZipCodes.Cities;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Locations
{
    public class CityService : IBasicOperationService<CityDTO>, ICityService
    {
        private readonly IDAOCity _dao;
        /// <summary>
        /// Kept, together with the configuration below, only so GetCityByZipCode can build a
        /// ZipCodeService with the same settings.
        /// </summary>
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        private readonly IUnitOfWork _context;

        public CityService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCity(connectionString, configuration);
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        public void Dispose()
        {
            _dao?.Dispose();
            _context?.Dispose();
        }

        public IQueryable<City> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<CityDTO> GetActives()
        {
            // The Active filter is appended to the GetAll projection, so a city whose Active is
            // false never comes back from GetById or GetCitiesByStateId.
            return GetAll().Where(c => c.Active);
        }

        public bool Add(CityDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(CityDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(IEnumerable<CityDTO> instances)
        {
            throw new NotImplementedException();
        }

        public IQueryable<CityDTO> GetAll()
        {
            return  this._context.GetRepository<City>().GetAll(noTracking: true).ProjectTo<CityDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(CityDTO entity, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<CityDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(global::System.Linq.Expressions.Expression<Func<CityDTO, TProperty>> fieldSelector,
            TProperty propertyValue, out List<string> messages, out global::System.Linq.Expressions.Expression<Func<CityDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike GetById, this goes to the data-access object, so whether inactive cities are
        /// included depends on that object rather than on GetActives.
        /// </summary>
        public CityDTO GetBy(int stateId, string cityName)
        {
            return _dao.GetBy(stateId, cityName);

        }

        public CityDTO GetById(int id)
        {
            // Returns null when no active city has this id, including when the city exists but is
            // inactive; for example, an inactive city 7 gives null.
            return GetActives().Where(c => c.Id == id).FirstOrDefault();
        }

        public CityDTO GetCityByZipCode(string zipCode)
        {
            // FirstOrDefault runs inside the using block, so the query executes before the
            // ZipCodeService and its unit of work are disposed. The result is null when no active
            // zip code has exactly this Code; if several do, no ordering decides which one's city
            // is taken.
            using (ZipCodeService zipCodeService = new ZipCodeService(this._connectionString, this._configuration))
            {
                return zipCodeService.GetActives()
                .Where(z => z.Code == zipCode)
                .Select(z => z.City)
                .FirstOrDefault();
            }
        }

        public IQueryable<CityDTO> GetCitiesByStateId(int id)
        {
            // Returns an empty query, not null, when the state has no active cities.
            return GetActives().Where(c => c.StateId == id);
        }

        public int Insert(CityDTO city)
        {
            return _dao.InsertCity(city);
        }
    }
}
