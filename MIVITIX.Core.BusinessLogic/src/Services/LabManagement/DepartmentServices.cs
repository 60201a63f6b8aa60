/*
 * Exposes departments as DepartmentDTO projections read through an Entity Framework unit of work
 * built from the connection string, which this service owns and releases in Dispose.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Projections;
using System.Linq;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class DepartmentServices : IDepartmentServices
    {
        private readonly IUnitOfWork _context;

        public DepartmentServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public IQueryable<DepartmentDTO> GetFullyMappedEntities()
        {
            // Reads without change tracking and uses AutoMapper ProjectTo with the shared
            // DataAccessMapper configuration, so the mapping to DepartmentDTO becomes part of the
            // query instead of loading Department entities first.
            return this._context.GetRepository<Department>().GetAll(noTracking: true).ProjectTo<DepartmentDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }
    }
}
