using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.ReferenceLab.LocationRefLabs;
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    /// <summary>
    /// Business Layer for the ReferenceLab Entity
    /// </summary>
    public class LocationRefLabService
    {
        /// <summary>
        /// Data Object Layer for this entity
        /// </summary>
        private readonly IDAOLocationRefLab _dao;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="connectionString">Connection string to database</param>
        /// <param name="configuration">Configuration bool for exceptions</param>
        public LocationRefLabService(string connectionString, SqlConfiguration configuration)
        {
            // Each instance owns its own DAO and so its own data connection.
            _dao = new DAOLocationRefLab(connectionString, configuration);
        }

        /// <summary>
        /// Dispose the usings of this class.
        /// </summary>
        public void Dispose()
        {
            // The class declares no IDisposable, so dispose it by hand.
            _dao?.Dispose();
        }

        /// <summary>
        /// Get all Reference Labs ordered by Name desc
        /// </summary>
        /// <returns>A collection of Reference Labs</returns>
        public IQueryable<LocationRefLab> GetAllEntities()
        {
            // Ordering is whatever the DAO applies; this layer adds none.
            return _dao.GetAllEntities();
        }

        /// <summary>
        /// The id is the reference lab's id, not a location id; an unknown id yields an empty
        /// query.
        /// </summary>
        public IQueryable<LocationRefLab> GetEntitiesByRefLab(int id)
        {
            return _dao.GetEntitiesByRefLab(id);
        }
    }
}
