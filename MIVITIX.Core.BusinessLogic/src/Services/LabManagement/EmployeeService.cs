/*
 * Implements IEmployeeService by handing each call to an employee data-access object that it
 * creates in its constructor and disposes in Dispose. It offers raw Employee entities, the DTO
 * shape used for order requisitions, and EmployeeDto queries for all employees or only active
 * ones.
 */
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace MIVITIX.Core.BusinessLogic.Services.LabManagement
{
    public class EmployeeService : IEmployeeService
    {
        /// <summary>
        /// Private to this service; the constructor creates it and Dispose releases it.
        /// </summary>
        private readonly IDAOEmployee _dao;

        public EmployeeService(string connectionString, SqlConfiguration configuration)
        {
            _dao = new DAOEmployee(connectionString, configuration);
        }

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IQueryable<Employee> GetAllEntities() => _dao?.GetAllEmployeeEntities();

        public IQueryable<EmployeeOrderRequisitionDTO> GetAllEmployeeForOrderRequisition() => _dao?.GetAllEmployeeForOrderRequisition();

        public IQueryable<EmployeeDto> GetAll() => _dao.GetAllEmployees();

        public IQueryable<EmployeeDto> GetActives() => _dao.GetActiveEmployees();
    }
}
