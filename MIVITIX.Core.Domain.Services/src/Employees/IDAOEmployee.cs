/*
 * Declares data access for employees: raw entities, DTOs of all or only active employees, and a
 * separate order-requisition projection, all as IQueryable so callers can compose filters before
 * the query runs.
 */
namespace MIVITIX.Core.Domain.Services.Employees
{
    using System.Linq;

    using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
    using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

    public interface IDAOEmployee : IDAO<Employee>
    {
        IQueryable<Employee> GetAllEmployeeEntities();

        IQueryable<EmployeeOrderRequisitionDTO> GetAllEmployeeForOrderRequisition();

        IQueryable<EmployeeDto> GetAllEmployees();

        IQueryable<EmployeeDto> GetActiveEmployees();
    }
}
