/*
 * Reads LOINC codes through an Entity Framework unit of work that it creates and owns, and
 * projects them to DTOs with AutoMapper's ProjectTo, so the mapping becomes part of the query
 * itself.
 */
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Common
{
    public class LOINCCodeServices : ILOINCCodeServices
    {
        private readonly IUnitOfWork _context;

        /// <summary>
        /// Only the connection string reaches the unit of work; the configuration argument is not
        /// used.
        /// </summary>
        public LOINCCodeServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<LOINCCodeDTO> GetFullyMappedEntities()
        {
            return _context.GetRepository<LoincCode>().GetAll(true).ProjectTo<LOINCCodeDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
