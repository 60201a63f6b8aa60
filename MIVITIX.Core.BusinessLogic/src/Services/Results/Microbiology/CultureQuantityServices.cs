/*
 * Serves culture quantity DTOs from an Entity Framework unit of work created for each instance,
 * projecting repository queries into DTOs with the shared AutoMapper configuration. Queries stay
 * deferred, so they run against the database only when enumerated and need the unit of work still
 * undisposed.
 */
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Results.Microbiology;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Projections;

namespace MIVITIX.Core.BusinessLogic.Services.Results.Microbiology;

public class CultureQuantityServices : ICultureQuantityServices
{
    private readonly EfUnitOfWork _context;

    public CultureQuantityServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }

    public IQueryable<CultureQuantityDTO> GetActives()
    {
        var items = _context.GetRepository<CultureQuantity>().GetActives();

        // ProjectTo composes the mapping into the query itself, so only the columns the DTO maps
        // are selected from the database.
        return items.ProjectTo<CultureQuantityDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public void Dispose()
    {
        _context?.Dispose();
    }

    public IQueryable<CultureQuantityDTO> GetAll()
    {
        var items = _context.GetRepository<CultureQuantity>().GetAll(true);
        return items.ProjectTo<CultureQuantityDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }
}
