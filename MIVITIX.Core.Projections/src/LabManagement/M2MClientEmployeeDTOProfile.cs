/*
 * Registers an AutoMapper map from the M2MClientEmployee entity to M2MClientEmployeeDTO, matching
 * members by name with no custom rules.
 */
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using AutoMapper;

namespace MIVITIX.Core.Projections.LabManagement
{
    public class M2MClientEmployeeDTOProfile : Profile
    {
        public M2MClientEmployeeDTOProfile()
        {
            this.CreateMap<M2MClientEmployee, M2MClientEmployeeDTO>();
        }
    }
}
