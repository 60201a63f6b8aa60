/*
 * Returns microbiology procedures as DTOs by reading procedure entities through an Entity
 * Framework unit of work and projecting them with AutoMapper.
 */
using System;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    using AutoMapper.QueryableExtensions;

    using MIVITIX.Core.Domain.Data;
    using MIVITIX.Core.Domain.Data.EntityFramework.Services;
    using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
    using MIVITIX.Core.DataTransferObjects.Results.Microbiology.Procedures;
    using MIVITIX.Core.Domain.Data.EntityFramework;
    using MIVITIX.Core.Projections;

    public class ProcedureServices: IProcedureServices
    {
        protected readonly IUnitOfWork _context;
        public ProcedureServices(string connectionString, SqlConfiguration configuration) {
            // The service owns this unit of work and releases it in Dispose through its
            // IDisposable cast.
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            ((IDisposable)_context)?.Dispose();
        }

        public IQueryable<ProcedureDTO> GetAll()
        {
            var result = _context.GetRepository<MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures.Procedure>().GetAll(true);
            // ProjectTo turns the entity query into a DTO query using the shared mapper
            // configuration, so the mapping becomes part of the query itself.
            return result.ProjectTo<ProcedureDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
