/*
 * Registers a one-way map from PhysicianDTO to PhysicianGridDTO; no reverse map is declared.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;

namespace LIS.Express.ViewModels.Physicians;

public class PhysicianGridDTOProfile : Profile
{
    public PhysicianGridDTOProfile()
    {
        CreateMap<PhysicianDTO, PhysicianGridDTO>();
    }
}
