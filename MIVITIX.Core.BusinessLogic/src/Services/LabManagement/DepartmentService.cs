/*
 * Wraps a department data-access object, built from the connection string and SQL configuration,
 * and forwards every query and update to it unchanged. Reads return Department entities,
 * DepartmentDTO queries, a department's comment text, or lists of ids linked to one department.
 * Each Update method takes a department id plus a collection of related ids. Dispose releases the
 * data-access object.
 */
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Departments;
using MIVITIX.Core.DataTransferObjects.LabManagement;
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class DepartmentService : IDisposable
    {
        /// <summary>
        /// Created in the constructor, owned by this service and disposed in Dispose.
        /// </summary>
        private readonly IDAODepartment _dao;

        public DepartmentService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAODepartments(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        /// <summary>
        /// GetAllEntities yields Department entities, while GetAll and GetActive yield
        /// DepartmentDTO queries from the same data-access object.
        /// </summary>
        public IQueryable<Department> GetAllEntities() => _dao.GetAllDepartmentEntities();

        public IQueryable<DepartmentDTO> GetAll() => _dao.GetAllDepartment();

        public IQueryable<DepartmentDTO> GetActive() => _dao?.GetActiveDepartment();
        
        /// <summary>
        /// Each of these four returns the ids linked to the given department id, and the matching
        /// Update method below takes the same kind of ids.
        /// </summary>
        public IEnumerable<int> GetContacts(int id) => _dao.GetContacts(id);

        public IEnumerable<int> GetInstruments(int id) => _dao.GetInstruments(id);

        public IEnumerable<int> GetWorksheets(int id) => _dao.GetWorksheets(id);

        public IEnumerable<int> GetEmployees(int id) => _dao.GetEmployees(id);

        public string GetComments(int id) => _dao.GetComments(id);

        public void SetComments(int id, string comment) => _dao.SetComments(id, comment);

        public void UpdateContacts(int id, IEnumerable<int> contactIds) => _dao.UpdateContacts(id, contactIds);

        public void UpdateInstruments(int id, IEnumerable<int> instrumentIds) => _dao.UpdateInstruments(id, instrumentIds);

        public void UpdateWorksheets(int id, IEnumerable<int> worksheetIds) => _dao.UpdateWorksheets(id, worksheetIds);

        public void UpdateEmployees(int id, IEnumerable<int> employeeIds) => _dao.UpdateEmployees(id, employeeIds);
    }
}
