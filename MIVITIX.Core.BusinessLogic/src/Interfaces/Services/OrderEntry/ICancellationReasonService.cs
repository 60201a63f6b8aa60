using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.OrderEntry
{
    /// <summary>
    /// Responsible for the work with the designated service of the type CancellationReason.
    /// </summary>
    /// <seealso cref="T:IService{CancellationReasonDTO}" />
    public interface ICancellationReasonService : IService<CancellationReasonDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<CancellationReason> GetAllEntities();
    }
}
