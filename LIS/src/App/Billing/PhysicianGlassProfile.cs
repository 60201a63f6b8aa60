/*
 * Registers a one-way map from PhysicianDTO to PhysicianGlassDTO; no reverse map is declared.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Physicians;
using LIS.Express.ViewModels.Physicians;

namespace App.Billing;

internal class PhysicianGlassProfile : Profile
{
    public PhysicianGlassProfile()
    {
        CreateMap<PhysicianDTO, PhysicianGlassDTO>();
    }
}
