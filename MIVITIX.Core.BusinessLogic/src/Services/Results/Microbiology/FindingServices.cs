/*
 * Lists all findings as DTOs by asking an Entity Framework unit of work for its finding repository
 * and projecting the result with the shared AutoMapper configuration. The query is deferred and
 * needs the unit of work undisposed when enumerated.
 */
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;

public class FindingServices:IFindingServices
{
    
    /// <summary>
    /// Protected so that derived classes can query through the same unit of work.
    /// </summary>
    protected readonly IUnitOfWork _context;
    
    public FindingServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }
    public void Dispose()
    {
        _context?.Dispose();
    }

    public IQueryable<FindingDTO> GetAll()
    {
        var items = _context.GetRepository<Finding>().GetAll(true);
        return items.ProjectTo<FindingDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }
}
