using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations
{
    /// <summary>
    /// Responsible for the work with the designated service of the type City.
    /// </summary>
    /// <seealso cref="T:IService{CityDTO}" />
    public interface ICityService : IService<CityDTO>, IDisposable
    {
        /// <summary>
        /// Cities of one state, as a composable query.
        /// </summary>
        IQueryable<CityDTO> GetCitiesByStateId(int id);

        /// <summary>
        /// Returns the DTO for the city identifier.
        /// </summary>
        CityDTO GetById(int id);

        /// <summary>
        /// Looks up a city by zip code and returns a single result.
        /// </summary>
        CityDTO GetCityByZipCode(string zipCode);
    }
}
