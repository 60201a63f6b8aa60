/*
 * Registers a two-way AutoMapper map between Employee and EmployeeWithPermissionsDTO; the
 * ReverseMap call adds the DTO-to-Employee direction with the same name-based member matching.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;

namespace MIVITIX.Core.Projections.LabManagement
{
    class EmployeeWithRelationsDTOProfile : Profile
    {
        public EmployeeWithRelationsDTOProfile()
        {
            this.CreateMap<Employee, EmployeeWithPermissionsDTO>()
                    .ReverseMap();
        }
    }
}
