/*
 * Declares data access for units of measure, backed by the MeasuringUnit entity and returning
 * either raw entities or UnitOfMeasureDTO projections.
 */
namespace MIVITIX.Core.Domain.Services.LOINCCodes.UnitsOfMeasure
{
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.Common;
    using MIVITIX.Core.DataTransferObjects.Common;

    public interface IDAOUnitOfMeasure : IDAO<MeasuringUnit>
    {
        IQueryable<MeasuringUnit> GetAllUnitsOfMeasureEntities();

        IQueryable<UnitOfMeasureDTO> GetAllUnitsOfMeasure();
    }
}
