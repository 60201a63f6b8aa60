using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.Common.ResponsibleParties
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Attorney.
    /// </summary>
    /// <seealso cref="T:IService{AttorneyDTO}" />
    public interface IAttorneyService : IService<AttorneyDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Attorney> GetAllEntities();

        /// <summary>
        /// Gets the contacts for the specified Attorney identifier.
        /// </summary>
        /// <param name="id">The Attorney identifier.</param>
        IEnumerable<int> GetContacts(int id);
        /// <summary>
        /// Attorneys shaped for order and requisition screens.
        /// </summary>
        IQueryable<AttorneyOrderRequisitionDTO> GetAllAttorneysForOrderRequisition();
        /// <summary>
        /// Replaces the attorney's contact links with contactIds.
        /// </summary>
        void UpdateContacts(int id, IEnumerable<int> contactIds);

        string GetComments(int id);

        /// <summary>
        /// Replaces the attorney's comment.
        /// </summary>
        void SetComments(int id, string comment);
    }
}
