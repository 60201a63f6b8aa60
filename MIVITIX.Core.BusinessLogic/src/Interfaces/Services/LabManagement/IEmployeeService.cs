using System;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace MIVITIX.Core.BusinessLogic.Interfaces.Services.LabManagement
{
    /// <summary>
    /// Contract that EmployeeService implements.
    /// </summary>
    public interface IEmployeeService : IDisposable
    {
        IQueryable<EmployeeDto> GetAll();
    }
}
