/*
 * Reads locations as fully mapped DTOs through an Entity Framework unit of work that the instance
 * opens from the connection string. ProjectTo moves the mapping into the query. The unit is
 * released in Dispose, so results must be enumerated before then.
 */
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class LocationServices : ILocationServices
    {
        private readonly IUnitOfWork _context;

        public LocationServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }


        public void Dispose()
        {
            _context?.Dispose();
        }
        /// <summary>
        /// Nothing runs until enumeration, which uses the instance's context.
        /// </summary>
        public IQueryable<LocationDTO> GetFullyMappedEntities()
        {
            return _context.GetRepository<Location>().GetAll().ProjectTo<LocationDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
