/*
 * Registers an AutoMapper map from the Department entity to DepartmentDTO, with members matched by
 * AutoMapper's default naming conventions.
 */
using MIVITIX.Core.DataTransferObjects.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using AutoMapper;

namespace MIVITIX.Core.Projections.LabManagement
{
    public class DepartmentDTOProfile : Profile
    {
        public DepartmentDTOProfile()
        {
            this.CreateMap<Department, DepartmentDTO>();
        }
    }
}
