using System;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Locations
{
    /// <summary>
    /// Contract that CountryService implements.
    /// </summary>
    public interface ICountryService : IDisposable
    {
    }
}
