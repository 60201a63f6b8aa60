/*
 * Passes location calls through to a data-access object that the instance builds and disposes. The
 * calls cover entity and DTO queries, the comment text, and the id lists of the people,
 * instruments, worksheets and departments linked to a location. The Get methods return those
 * linked ids, and the matching Update methods hand a new id list for a location to the object.
 * HasActiveLocationAsync runs its query on the entity set off the caller's thread. Every call must
 * come before Dispose, because each one goes through the owned object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Locations;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class LocationService : IDisposable
    {
        /// <summary>
        /// Assigned in the constructor. Every method reads it, and Dispose releases it.
        /// </summary>
        private readonly IDAOLocation _dao;

        public LocationService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOLocation(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<Domain.Data.Entities.LabManagement.Location> GetAllEntities()
        {
            return _dao.GetAllLocationEntities();
        }

        public IQueryable<LocationDTO> GetAll()
        {
            return _dao.GetAllLocation();
        }

        public IQueryable<LocationDTO> GetActive()
        {
            // The null-conditional makes this return null instead of throwing when the object is
            // absent.
            return _dao?.GetActiveLocation();
        }

        public IQueryable<LocationDTO> GetActiveLocationAllInfo()
        {
            return _dao?.GetActiveLocationAllInfo();
        }

        /// <summary>
        /// Without an id: whether any location is active (the editor then refuses to add another
        /// active one); with an id: whether that location is active (it is then not deleted).
        /// </summary>
        public Task<bool> HasActiveLocationAsync(int? locationId)
        {
            // Task.Run moves the synchronous query onto a thread-pool thread. A null id leaves
            // only the Active test. Example: location 1 is active and location 2 is inactive. A
            // null id gives true, id 2 gives false, and id 1 gives true.
            return Task.Run(() => _dao.GetAllLocationEntities().Any(l => l.Active && (locationId == null || l.Id == locationId)));
        }

        /// <summary>
        /// Returns the ids of the contacts linked to the location with this id. The other Get
        /// methods follow the same pattern for their own kind of record.
        /// </summary>
        public IEnumerable<int> GetContacts(int id)
        {
            return _dao.GetContacts(id);
        }

        public IEnumerable<int> GetInstruments(int id)
        {
            return _dao.GetInstruments(id);
        }

        public IEnumerable<int> GetWorksheets(int id)
        {
            return _dao.GetWorksheets(id);
        }

        public IEnumerable<int> GetEmployees(int id)
        {
            return _dao.GetEmployees(id);
        }

        public IEnumerable<int> GetDepartments(int id)
        {
            return _dao.GetDepartments(id);
        }

        public IEnumerable<int> GetPathologists(int id)
        {
            return _dao.GetPathologists(id);
        }

        public IEnumerable<int> GetPhysicians(int id)
        {
            return _dao.GetPhysicians(id);
        }

        public string GetComments(int id)
        {
            return _dao.GetComments(id);
        }

        public void SetComments(int id, string comment)
        {
            _dao.SetComments(id, comment);
        }

        /// <summary>
        /// Passes the location id and the new contact ids on together. What is stored is decided by
        /// the data-access object.
        /// </summary>
        public void UpdateContacts(int id, IEnumerable<int> contactIds)
        {
            _dao.UpdateContacts(id, contactIds);
        }

        public void UpdateInstruments(int id, IEnumerable<int> instrumentIds)
        {
            _dao.UpdateInstruments(id, instrumentIds);
        }

        public void UpdateWorksheets(int id, IEnumerable<int> worksheetIds)
        {
            _dao.UpdateWorksheets(id, worksheetIds);
        }

        public void UpdateEmployees(int id, IEnumerable<int> employeeIds)
        {
            _dao.UpdateEmployees(id, employeeIds);
        }

        public void UpdateDepartment(int id, IEnumerable<int> departmentIds)
        {
            _dao.UpdateDepartment(id, departmentIds);
        }

        public void UpdatePathologist(int id, IEnumerable<int> physicianIds)
        {
            _dao.UpdatePathologist(id, physicianIds);
        }

        public void UpdatePhysician(int id, IEnumerable<int> physicianIds)
        {
            _dao.UpdatePhysician(id, physicianIds);
        }
    }
}
