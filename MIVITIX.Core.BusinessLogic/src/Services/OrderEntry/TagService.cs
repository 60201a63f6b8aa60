/*
 * Exposes tags for order entry by passing each query straight to a DAO that the service builds
 * from a connection string and configuration and releases on Dispose.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Tags;

namespace MIVITIX.Core.BusinessLogic.Services.OrderEntry
{
    public class TagService : IDisposable
    {
        private readonly IDAOTag _dao;

        public TagService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOTag(connectionString, configuration);
        }
        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// Returns the DAO's queryable unchanged, so filtering and execution are left to the
        /// caller.
        /// </summary>
        public IQueryable<Tag> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public IQueryable<TagDTO> GetActive()
        {
            return _dao.GetActiveTags();
        }

    }
}
