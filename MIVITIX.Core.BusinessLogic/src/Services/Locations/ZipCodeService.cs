/*
 * Serves zip codes as ZipCodeDTO projections from an Entity Framework unit of work, with
 * GetActives as the base for per-city lists and lookups by id. A zip code data-access object
 * handles entity queries, lookup by city and name, and inserts. CityService creates one of these
 * for each zip-to-city lookup, so building both a data-access object and a unit of work in the
 * constructor happens on each such call.
 */
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ZipCodes;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Projections;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace MIVITIX.Core.BusinessLogic.Services.Locations
{
    public class ZipCodeService : IZipCodeService
    {
        private readonly IDAOZipCode _dao;
        /// <summary>
        /// Stored only so the constructor can build the unit of work.
        /// </summary>
        private readonly string _connectionString;
        private readonly IUnitOfWork _context;
        public ZipCodeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOZipCode(connectionString, configuration);
            _connectionString = connectionString;
            _context = new EfUnitOfWork(_connectionString);

        }

        public void Dispose()
        {
            _dao?.Dispose();
            _context?.Dispose();
        }

        public IQueryable<ZipCode> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }


        public IQueryable<ZipCodeDTO> GetActives()
        {
            // The other DTO reads in this class start from here, so an inactive zip code never
            // comes back from GetCityZipCodes or GetById.
            return GetAll().Where(z => z.Active);
        }

        public IQueryable<ZipCodeDTO> GetCityZipCodes(int cityId)
        {
            // Yields an empty query when the city has no active zip codes; for example, city 12
            // with only inactive codes returns nothing.
            return GetActives().Where(z => z.CityId == cityId);
        }

        public ZipCodeDTO GetById(int id)
        {
            return GetActives().Where(z => z.Id == id).FirstOrDefault();
        }

        public bool Add(ZipCodeDTO instance)
        {
            throw new NotImplementedException();
        }

        public bool Edit(ZipCodeDTO instance)
        {
            throw new NotImplementedException();

        }

        public bool Edit(IEnumerable<ZipCodeDTO> instance)
        {
            throw new NotImplementedException();
        }

        public IQueryable<ZipCodeDTO> GetAll()
        {
            // Projects with the shared DataAccessMapper configuration, the same one the city and
            // state services use.
            return  this._context.GetRepository<ZipCode>().GetAll(noTracking: true).ProjectTo<ZipCodeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public bool Validate(ZipCodeDTO entity, out List<string> messages, out Expression<Func<ZipCodeDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();
        }

        public bool Validate<TProperty>(Expression<Func<ZipCodeDTO, TProperty>> fieldSelector, TProperty propertyValue, out List<string> messages, 
            out Expression<Func<ZipCodeDTO, bool>> duplicateExpression)
        {
            throw new NotImplementedException();

        }

        public ZipCodeDTO GetBy(int cityId, string zipCodeName)
        {
            return _dao.GetBy(cityId, zipCodeName);
        }

        public int Insert(ZipCodeDTO zipCode)
        {
            // Returns the int from InsertZipCode unchanged.
            return _dao.InsertZipCode(zipCode);
        }
    }
}
