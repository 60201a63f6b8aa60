/*
 * Declares data access for locations, following the department contract with more relations:
 * contacts, instruments, worksheets, employees, departments, pathologists and physicians. Each
 * relation has a getter returning ids and an update taking the location id and an id sequence, so
 * a list can be read, edited and passed back. Comment text is read and set separately, and a third
 * DTO query sits beside the all and active ones.
 */
namespace MIVITIX.Core.Domain.Services.Locations
{
    using System.Linq;
    using System.Collections.Generic;

    using MIVITIX.Core.Domain.Data.Entities.LabManagement;
    using MIVITIX.Core.DataTransferObjects.LabManagement;

    public interface IDAOLocation : IDAO<Location>
    {
        IQueryable<Location> GetAllLocationEntities();

        IQueryable<LocationDTO> GetAllLocation();

        IQueryable<LocationDTO> GetActiveLocation();

        IQueryable<LocationDTO> GetActiveLocationAllInfo();

        IEnumerable<int> GetContacts(int id);

        IEnumerable<int> GetInstruments(int id);

        IEnumerable<int> GetWorksheets(int id);

        IEnumerable<int> GetEmployees(int id);

        IEnumerable<int> GetDepartments(int id);

        IEnumerable<int> GetPathologists(int id);

        IEnumerable<int> GetPhysicians(int id);

        string GetComments(int id);

        void SetComments(int id, string comment);

        void UpdateContacts(int id, IEnumerable<int> contactIds);

        void UpdateInstruments(int id, IEnumerable<int> instrumentIds);

        void UpdateWorksheets(int id, IEnumerable<int> worksheetIds);

        void UpdateEmployees(int id, IEnumerable<int> employeeIds);

        void UpdateDepartment(int id, IEnumerable<int> departmentIds);

        void UpdatePathologist(int id, IEnumerable<int> physicianIds);

        void UpdatePhysician(int id, IEnumerable<int> physicianIds);
    }
}
