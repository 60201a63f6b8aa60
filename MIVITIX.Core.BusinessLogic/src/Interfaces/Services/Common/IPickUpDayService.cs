using System;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common
{
    /// <summary>
    /// Responsible for the work with the designated service of the type PickUpDay.
    /// </summary>
    public interface IPickUpDayService : IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<PickUpDay> GetAllEntities();

        /// <summary>
        /// Comments are read by identifier apart from the entity.
        /// </summary>
        string GetCommentsById(int id);

        void UpdateComments(int id, string comments);

        /// <summary>
        /// schedulerId is nullable, so null can be passed to clear the scheduler.
        /// </summary>
        void UpdateScheduler(int id, int? schedulerId);
    }
}
