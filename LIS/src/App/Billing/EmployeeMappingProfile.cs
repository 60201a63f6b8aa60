/*
 * Registers an AutoMapper profile that maps employee data both ways between
 * EmployeeWithoutRelationsDTO and the EmployeeDetails model.
 */
using AutoMapper;
using LIS.Express.Forms.MasterFiles.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
namespace App.Billing
{
    internal class EmployeeMappingProfile : Profile
    {
        #region Constructors
        public EmployeeMappingProfile()
        {
            // ReverseMap returns the EmployeeDetails-to-DTO direction, and that is the expression
            // this local holds.
            IMappingExpression<EmployeeDetails, EmployeeWithoutRelationsDTO> _MappingEmployeeWithoutRelations = CreateMap<EmployeeWithoutRelationsDTO, EmployeeDetails>()
                .ReverseMap();
        }
        #endregion
    }
}
