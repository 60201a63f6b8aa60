/*
 * Registers a one-way AutoMapper mapping from the Salesman entity to SalesmanDTO, pairing members
 * by matching names.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Salesmen;

namespace MIVITIX.Core.Projections.LabManagement
{
    public class SalesmanDTOProfile : Profile
    {
        public SalesmanDTOProfile()
        {
            CreateMap<Salesman, SalesmanDTO>();
        }
    }
}
