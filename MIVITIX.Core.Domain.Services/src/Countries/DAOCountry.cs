/*
 * Reads Country records through the DAO<Country> base and hands them out mostly as CountryDTO
 * queries. The list and lookup methods pass base results through the static Projection, which adds
 * a select to the IQueryable. Filtering and mapping therefore stay one deferred query until the
 * caller enumerates it.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;

namespace MIVITIX.Core.Domain.Services.Countries
{
    public class DAOCountry : DAO<Country>, IDAOCountry
    {
        public DAOCountry(EfUnitOfWork context) : base(context)
        {
        }

        public DAOCountry(string connectionString, SqlConfiguration configuration) : base(connectionString, configuration)
        {
        }

        public IQueryable<CountryDTO> GetActiveCountries()
        {
            return Projection()(GetActives());
        }

        public IQueryable<CountryDTO> GetAllCountries()
        {
            return Projection()(GetAll(false));
        }

        public IQueryable<Country> GetAllCountryEntities()
        {
            return GetAll(false);
        }

        public CountryDTO GetByIdCountry(int id)
        {
            // Unlike the other getters, this maps through the CountryDTO constructor rather than
            // through Projection.
            return new CountryDTO(GetById(id));
        }

        public CountryDTO GetByIsoCode(string countryIsoCode)
        {
            // FirstOrDefault gives null when no country has this ISO code; if several match, which
            // one comes back is not fixed, since the query has no ordering.
            return Projection()(GetAll(true).Where(x => x.ISOCode == countryIsoCode)).FirstOrDefault();
        }

        public CountryDTO GetByName(string countryName)
        {
            return Projection()(GetAll(true).Where(x => x.Name == countryName)).FirstOrDefault();
        }

        public static Func<IQueryable<Country>, IQueryable<CountryDTO>> Projection()
        {
            return t => from l in t
                        select new CountryDTO
                        {
                            Id = l.Id,
                            ISOCode = l.ISOCode,
                            Name = l.Name,
                            Active = l.Active
                        };
        }       
    }
}
