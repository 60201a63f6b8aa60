using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employers;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Employer.
    /// </summary>
    /// <seealso cref="T:IService{EmployerDTO}" />
    public interface IEmployerService : IService<EmployerDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Employer> GetAllEntities();

        /// <summary>
        /// Gets the contacts for the specified Employer identifier.
        /// </summary>
        /// <param name="id">The Employer identifier.</param>
        IEnumerable<int> GetContacts(int id);

        /// <summary>
        /// Employers shaped for order and requisition screens.
        /// </summary>
        IQueryable<EmployerOrderRequisitionDTO> GetAllEmployersForOrderRequisition();

        /// <summary>
        /// Replaces the employer's contact links.
        /// </summary>
        void UpdateContacts(int id, IEnumerable<int> contactIds);

        string GetComments(int id);

        /// <summary>
        /// Replaces the employer's comment.
        /// </summary>
        void SetComments(int id, string comment);
    }
}
