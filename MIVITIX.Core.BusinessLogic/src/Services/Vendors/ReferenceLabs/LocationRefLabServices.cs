using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    /// <summary>
    /// Business service to the reference labs
    /// </summary>
    public class LocationRefLabServices : Interfaces.IService<LocationRefLabDTO>
    {
        /// <summary>
        /// Only the connection string is used; the SqlConfiguration passed in is ignored.
        /// </summary>
        private readonly IUnitOfWork _context;
        /// <summary>
        /// Constructor using connection string and SQL configuration
        /// </summary>
        /// <param name="connectionString">A string used to connect the application and database</param>
        /// <param name="configuration">The configuration used by the session</param>
        public LocationRefLabServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        /// <summary>
        /// Dispose of the this class
        /// </summary>
        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<LocationRefLabDTO> GetAll()
        {
            // GetAll(true) differs from the false used for orders elsewhere; the meaning of the
            // flag is defined by the repository.
            return _context.GetRepository<LocationRefLab>().GetAll(true).ProjectTo<LocationRefLabDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        /// <summary>
        /// Get only the Locations of the Entity that is active
        /// </summary>
        /// <returns>A query of a type of LocationRefLabDTO</returns>
        public IQueryable<LocationRefLabDTO> GetActives()
        {
            // ProjectTo keeps the query deferred, so it must be enumerated before Dispose.
            return _context.GetRepository<LocationRefLab>().GetActives().ProjectTo<LocationRefLabDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
