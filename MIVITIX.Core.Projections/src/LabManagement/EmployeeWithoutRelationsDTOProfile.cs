/*
 * Flattens an Employee into EmployeeWithoutRelationsDTO, pulling the department name, the city's
 * state and country ids, a client count and a comments flag out of related entities instead of
 * copying those relations.
 */
using System;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;

namespace MIVITIX.Core.Projections.LabManagement
{
    public class EmployeeWithoutRelationsDTOProfile : Profile
    {
        public EmployeeWithoutRelationsDTOProfile()
        {
            // HasComments is true when either Comments or TerminatedReason is non-empty, so
            // Comments null with TerminatedReason "Moved" gives true, and both null or empty gives
            // false.
            this.CreateMap<Employee, EmployeeWithoutRelationsDTO>()
                .ForMember(m => m.DepartmentName, m => m.MapFrom(f => f.Department.Name))
                .ForMember(m => m.StateId, m => m.MapFrom(f => f.City.StateId))
                .ForMember(m => m.CountryId, m => m.MapFrom(f => f.City.State.CountryId))
                .ForMember(m => m.ClientsCount, m => m.MapFrom(f => f.Clients.Count))
                .ForMember(m => m.HasComments, m => m.MapFrom(f => !string.IsNullOrEmpty(f.Comments) || !string.IsNullOrEmpty(f.TerminatedReason)))
                ;

        }
    }
}
