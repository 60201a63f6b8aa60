/*
 * Serves QC result records as a query of QCBResultDTO. The constructor opens one EfUnitOfWork from
 * the connection string. GetAll takes the QCResult repository from that unit of work and maps it
 * to DTOs with AutoMapper. Dispose releases the unit of work the query was built from.
 */
using MIVITIX.Core.BusinessLogic.Interfaces.Services.QC;
using MIVITIX.Core.DataTransferObjects.QC.QCResult;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Projections;
using System.Linq;
using System.Linq.Expressions;
using AutoMapper.QueryableExtensions;

namespace MIVITIX.Core.BusinessLogic.Services.QC;

public class QCBResultServices : IQCBResultServices
{
    private readonly IUnitOfWork _context;

    public QCBResultServices(string connectionString, SqlConfiguration configuration)
    {
        _context = new EfUnitOfWork(connectionString);
    }

    public IQueryable<QCBResultDTO> GetAll()
    {
        var queryable = _context.GetRepository<QCResult>().GetAll(true);
        // ProjectTo puts the DTO mapping into the query expression, so nothing runs until the
        // caller enumerates. The mapping then happens inside the query rather than on loaded
        // entities.
        return queryable.ProjectTo<QCBResultDTO>(DataAccessMapper.Instance.ConfigurationProvider);
    }

    public void Dispose()
    {
        _context?.Dispose();
    }
}
