/*
 * Gives read access to countries by forwarding each call to a country data-access object, which it
 * creates from the connection string and configuration and disposes in Dispose. Lookups cover all
 * or active countries as DTOs, Country entities, and single countries by id, ISO code or name.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Countries;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.BusinessLogic.Services.Locations
{
    public class CountryService : ICountryService
    {
        private readonly IDAOCountry _dao;

        public CountryService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOCountry(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<CountryDTO> GetActives() =>  _dao.GetActiveCountries();

        public IQueryable<CountryDTO> GetAll() => _dao.GetAllCountries();

        /// <summary>
        /// Unlike the location services that filter their own GetActives, GetById here goes
        /// straight to the data-access object, so any active filtering is left to it.
        /// </summary>
        public CountryDTO GetById(int id) => _dao.GetByIdCountry(id);

        public IQueryable<Country> GetAllEntities()
        {
            return _dao.GetAllCountryEntities();
        }

        public CountryDTO GetByIsoCode(string countryIsoCode)
        {
            return _dao.GetByIsoCode(countryIsoCode);
        }

        public CountryDTO GetByName(string countryName)
        {
            return _dao.GetByName(countryName);
        }
    }
}
