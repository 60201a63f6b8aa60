/*
 * Lists all sources as DTOs through an EfUnitOfWork repository, projecting with AutoMapper's
 * ProjectTo and the shared DataAccessMapper configuration. The query is returned unexecuted, so it
 * must be enumerated before Dispose releases the unit of work.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    public class SourceServices : ISourceServices
    {
        /// <summary>
        /// Protected so derived types can run further queries on the same unit of work.
        /// </summary>
        protected readonly IUnitOfWork _context;

        public SourceServices(string connectionString, SqlConfiguration configuration)
        {
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            _context?.Dispose();
        }

        public IQueryable<SourceDTO> GetAll()
        {
            return _context.GetRepository<Source>().GetAll(true).ProjectTo<SourceDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }
    }
}
