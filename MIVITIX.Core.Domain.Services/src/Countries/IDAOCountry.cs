/*
 * Declares country data access on the generic IDAO for Country. It offers entity and DTO queries
 * (all or active) and single DTO lookups by id, ISO code or name.
 */
using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.DataTransferObjects.Locations;

namespace MIVITIX.Core.Domain.Services.Countries
{
	public interface IDAOCountry : IDAO<Country>, IDisposable
	{
		IQueryable<Country> GetAllCountryEntities();

		IQueryable<CountryDTO> GetAllCountries();

		IQueryable<CountryDTO> GetActiveCountries();

		CountryDTO GetByIdCountry(int id);

		CountryDTO GetByIsoCode(string countryIsoCode);

		CountryDTO GetByName(string countryName);
	}
}
