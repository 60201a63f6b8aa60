/*
 * Declares the disposable department service, which offers the entity query and comments. For
 * contacts, instruments, worksheets and employees it pairs a getter that returns ids with an
 * updater that takes new ids.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Department.
    /// </summary>
    /// <seealso cref="T:IService{DepartmentDTO}" />
    public interface IDepartmentService : IService<DepartmentDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Department> GetAllEntities();

        /// <summary>
        /// Each getter takes the department id and returns the ids of the linked records, and it
        /// pairs with the Update method of the same kind below.
        /// </summary>
        IEnumerable<int> GetContacts(int id);

        IEnumerable<int> GetInstruments(int id);

        IEnumerable<int> GetWorksheets(int id);

        IEnumerable<int> GetEmployees(int id);

        string GetComments(int id);

        void SetComments(int id, string comment);

        void UpdateContacts(int id, IEnumerable<int> contactIds);

        void UpdateInstruments(int id, IEnumerable<int> instrumentIds);
        
        void UpdateWorksheets(int id, IEnumerable<int> worksheetIds);
        
        void UpdateEmployees(int id, IEnumerable<int> employeeIds);
    }
}
