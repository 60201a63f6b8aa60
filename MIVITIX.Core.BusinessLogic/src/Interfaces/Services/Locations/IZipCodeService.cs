using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Locations;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations
{
    /// <summary>
    /// Responsible for the work with the designated service of the type ZipCode.
    /// </summary>
    /// <seealso cref="T:IService{ZipCodeDTO}" />
    public interface IZipCodeService : IService<ZipCodeDTO>, IDisposable
    {
        /// <summary>
        /// Zip codes of one city, as a composable query.
        /// </summary>
        IQueryable<ZipCodeDTO> GetCityZipCodes(int cityId);

        /// <summary>
        /// Returns the DTO for the zip code identifier.
        /// </summary>
        ZipCodeDTO GetById(int id);

    }
}
