/*
 * Gives access to microbiology findings through two data paths opened in the constructor: a DAO
 * for entity queries and comment reads and writes, and an Entity Framework unit of work whose
 * repository queries are projected into DTOs with the shared AutoMapper configuration. Both stay
 * open for the life of the service and are released together in Dispose. Query results are
 * deferred, so they run only when enumerated and rely on these resources still being undisposed.
 */
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.Comments;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Microbiology.Findings;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology
{
    public class FindingService : IFindingService
    {
        private readonly string _connectionString;
        private readonly IDAOFinding _dao;
        private readonly IUnitOfWork _context;

        public FindingService(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _dao = new DAOFinding(connectionString, configuration);
            _context = new EfUnitOfWork(connectionString);
        }

        public void Dispose()
        {
            // Disposes the DAO and the unit of work made in the constructor.
            _dao?.Dispose();
            _context?.Dispose();
        }

        public IQueryable<Finding> GetAllEntities()
        {
            return _dao.GetAllEntities();
        }

        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }

        public IQueryable<FindingDTO> GetAll()
        {
            var items = _context.GetRepository<Finding>().GetAll(true);
            return items.ProjectTo<FindingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public IQueryable<FindingDTO> GetActives()
        {
            var items = _context.GetRepository<Finding>().GetActives();
            return items.ProjectTo<FindingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
        }

        public FindingDTO GetByCode(string code)
        {
            // Only active findings are considered, so an inactive finding with the same code is
            // not returned.
            var items = _context.GetRepository<Finding>().GetActives().Where(x => x.Code == code);
            // FirstOrDefault returns null when no active finding has the code; with duplicates no
            // ordering is applied, so which match comes back is not fixed.
            return items.ProjectTo<FindingDTO>(DataAccessMapper.Instance.ConfigurationProvider).FirstOrDefault();
        }
    }
}
