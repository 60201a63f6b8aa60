/*
 * Exposes units of measure from a DAOUnitOfMeasure built in the constructor, both as MeasuringUnit
 * entities and as UnitOfMeasureDTO. Dispose releases the DAO.
 */
using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.LOINCCodes.UnitsOfMeasure;

namespace MIVITIX.Core.BusinessLogic.Services.Common;

public class UnitOfMeasureService : IDisposable 
{
    private readonly IDAOUnitOfMeasure _dao;

    public UnitOfMeasureService(string connectionString, SqlConfiguration configuration)
    {
        _dao = new DAOUnitOfMeasure(connectionString, configuration);
    }

    public void Dispose()
    {
        _dao?.Dispose();
    }

    public IQueryable<MeasuringUnit> GetAllEntities()
    {
        return _dao.GetAllUnitsOfMeasureEntities();
    }

    /// <summary>
    /// A separate DAO method returns the DTO form instead of entities.
    /// </summary>
    public IQueryable<UnitOfMeasureDTO> GetAll()
    {
        return _dao?.GetAllUnitsOfMeasure();
    }
}
