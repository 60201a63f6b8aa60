using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Represents the interface to be implemented by the UnitOfMeasure services.
    /// </summary>
    /// <seealso cref="T:System.IDisposable" />
    public interface IUnitOfMeasureService : IService<UnitOfMeasureDTO>, IDisposable
    {
        /// <summary>
        /// The entity type is MeasuringUnit, while the DTO is UnitOfMeasureDTO.
        /// </summary>
        IQueryable<MeasuringUnit> GetAllEntities();
    }
}
