/*
 * Loads address lookup data from one unit of work: countries, the states of a country, and cities
 * either by state or by a list of IDs. Countries, states and cities-by-state are cached in the
 * instance after their first load, so later calls return those lists without querying again. Every
 * repository query runs under one shared lock. Dispose releases the repositories, then the unit of
 * work, and empties the caches.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.LIS.Environment;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Locations;

namespace LIS.Express.Controls.AddressControl.Controller
{
    public class AddressController : IDisposable
    {
        private IUnitOfWork uow;
        private IRepository<Country> countriesRepository;
        private IRepository<State> stateRepository;
        private IRepository<City> cityRepository;
        private List<Country> _countries;
        private readonly object _countryLock = new object();
        private readonly ConcurrentDictionary<int, List<State>> _statesByCountry = new ConcurrentDictionary<int, List<State>>();
        private readonly ConcurrentDictionary<int, List<City>> _citiesByState = new ConcurrentDictionary<int, List<City>>();

        /// <summary>
        /// All three repositories come from the one unit of work created here.
        /// </summary>
        public AddressController()
        {
            uow = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
            countriesRepository = uow.GetRepository<Country>();
            stateRepository = uow.GetRepository<State>();
            cityRepository = uow.GetRepository<City>();
        }

        public List<Country> GetCountries()
        {
            // The null check sits outside the lock, so concurrent first calls may each run the
            // query, and the last assignment wins. Only active countries with ISO code "GB" are
            // kept, sorted by name.
            if (_countries == null)
            {
                lock (_countryLock)
                {
                    _countries = countriesRepository.GetActives().Where(c => c.ISOCode == "GB").OrderBy(c => c.Name).ToList();
                }
            }

            return _countries;
        }

        public List<State> GetStates(int countryId)
        {
            // GetOrAdd keeps one list per country ID. Under contention the factory can run more
            // than once, but only one list is stored. An ID with no states caches an empty list.
            return _statesByCountry.GetOrAdd(countryId, id =>
            {
                lock (_countryLock)
                {
                    return stateRepository.GetActives().Where(s => s.CountryId == id).OrderBy(s => s.Name).ToList();
                }
            });
        }

        public List<City> GetCities(int stateId)
        {
            return _citiesByState.GetOrAdd(stateId, id =>
            {
                lock (_countryLock)
                {
                    return cityRepository.GetActives().Where(c => c.StateId == id).OrderBy(c => c.Name).ToList();
                }
            });
        }

        /// <summary>
        /// This lookup is not cached, so each call queries again. An empty cityIds gives an empty
        /// list.
        /// </summary>
        public List<City> GetCities(IEnumerable<int> cityIds)
        {
            lock (_countryLock)
            {
                return cityRepository.GetActives().Where(c => cityIds.Contains(c.Id)).OrderBy(c => c.Name).ToList();
            }
        }

        /// <summary>
        /// Repositories are disposed before the unit of work they came from. Because the fields are
        /// then set to null, the controller cannot be used after this.
        /// </summary>
        public void Dispose()
        {
            countriesRepository.Dispose();
            countriesRepository = null;
            stateRepository.Dispose();
            stateRepository = null;
            cityRepository.Dispose();
            cityRepository = null;
            uow.Dispose();
            uow = null;
            _countries?.Clear();
            _statesByCountry.Clear();
            _citiesByState.Clear();
        }
    }
}
