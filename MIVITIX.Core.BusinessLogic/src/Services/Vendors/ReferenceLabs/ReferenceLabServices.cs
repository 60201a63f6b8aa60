/*
 * Builds reference-lab DTO queries on an Entity Framework unit of work opened from the connection
 * string. AutoMapper's ProjectTo turns the mapping into part of the query instead of mapping
 * loaded entities, and Dispose closes the unit of work.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Vendors.ReferenceLabs;
using MIVITIX.Core.DataTransferObjects.Vendors.ReferenceLabs;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Vendors.ReferenceLabs;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Vendors.ReferenceLabs
{
    public class ReferenceLabServices : IReferenceLabServices
    {
        private readonly IUnitOfWork _context;


        public ReferenceLabServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<ReferenceLabDTO> GetFullyMappedEntities()
        {
            // The projection uses the shared DataAccessMapper configuration, so only DTO members
            // mapped there are filled. Nothing runs until the caller enumerates the result, and
            // that must happen before Dispose.
            var rows = _context.GetRepository<ReferenceLaboratory>().GetAll(true).ProjectTo<ReferenceLabDTO>(DataAccessMapper.Instance.ConfigurationProvider);
            return rows;
        }
    }
}
