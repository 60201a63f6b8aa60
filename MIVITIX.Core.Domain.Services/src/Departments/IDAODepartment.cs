/*
 * Declares data access for departments: entity and DTO queries, per-department id lists of linked
 * contacts, instruments, worksheets and employees, and comment text. Each id getter has a matching
 * update that takes the same department id and a sequence of ids, so a caller can read a list,
 * edit it and pass it back.
 */
namespace MIVITIX.Core.Domain.Services.Departments
{
    using System.Collections.Generic;
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement;

    public interface IDAODepartment : IDAO<Department>
    {
        IQueryable<Department> GetAllDepartmentEntities();

        IQueryable<DepartmentDTO> GetAllDepartment();

        IQueryable<DepartmentDTO> GetActiveDepartment();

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
