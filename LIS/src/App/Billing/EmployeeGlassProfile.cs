/*
 * Registers a one-way AutoMapper map that turns employee DTOs into the lighter employee view
 * model.
 */
using AutoMapper;
using LIS.Express.ViewModels.Employees;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

namespace App.Billing
{
    internal class EmployeeGlassProfile : Profile
    {
        public EmployeeGlassProfile()
        {
            CreateMap<EmployeeDto, EmployeeGlassDTO>();
        }
    }
}
