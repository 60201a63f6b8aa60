using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    /// <summary>
    /// Responsible for the work with the designated service of the type Location.
    /// </summary>
    /// <seealso cref="T:IService{LocationDTO}" />
    public interface ILocationService : IService<LocationDTO>, IDisposable
    {
        /// <summary>
        /// Gets all entities.
        /// </summary>
        IQueryable<Location> GetAllEntities();
        /// <summary>
        /// Gets the contacts for the specified Location identifier.
        /// </summary>
        /// <param name="id">The Location identifier.</param>
        IEnumerable<int> GetContacts(int id);

        /// <summary>
        /// Each Get returns the linked identifiers, and the matching Update replaces that set.
        /// </summary>
        IEnumerable<int> GetInstruments(int id);

        IEnumerable<int> GetWorksheets(int id);

        IEnumerable<int> GetEmployees(int id);

        IEnumerable<int> GetDepartments(int id);

        /// <summary>
        /// Pathologists and physicians are separate link sets, although both updates take
        /// physicianIds.
        /// </summary>
        IEnumerable<int> GetPathologists(int id);

        IEnumerable<int> GetPhysicians(int id);

        /// <summary>
        /// Comments are read and written apart from the DTO.
        /// </summary>
        string GetComments(int id);

        void SetComments(int id, string comment);

        /// <summary>
        /// Replaces the location's contact links.
        /// </summary>
        void UpdateContacts(int id, IEnumerable<int> contactIds);

        void UpdateInstruments(int id, IEnumerable<int> instrumentIds);
        
        void UpdateWorksheets(int id, IEnumerable<int> worksheetIds);
        
        void UpdateEmployees(int id, IEnumerable<int> employeeIds);
        
        /// <summary>
        /// Replaces the location's department links. The name is singular but it takes a set.
        /// </summary>
        void UpdateDepartment(int id, IEnumerable<int> departmentIds);

        /// <summary>
        /// The parameter is named physicianIds but fills the pathologist set.
        /// </summary>
        void UpdatePathologist(int id, IEnumerable<int> physicianIds);
        
        void UpdatePhysician(int id, IEnumerable<int> physicianIds);
    }
}
