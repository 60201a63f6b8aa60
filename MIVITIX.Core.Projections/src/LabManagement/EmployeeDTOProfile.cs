/*
 * Registers an AutoMapper map from the Employee entity to EmployeeDto, copying same-named members
 * by AutoMapper's default conventions and nothing custom.
 */
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using AutoMapper;

namespace MIVITIX.Core.Projections.LabManagement
{
    public class EmployeeDTOProfile : Profile
    {
        public EmployeeDTOProfile()
        {
            this.CreateMap<Employee, EmployeeDto>();
        }
    }
}
