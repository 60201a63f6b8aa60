/*
 * Registers an AutoMapper map both ways between CultureQuantityDTO and CultureQuantityGlassDTO,
 * matching members by name.
 */
using App.Billing;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Results.Microbiology;

namespace LIS.Express.ViewModels;

internal class CultureQuantityProfile : Profile
{
    public CultureQuantityProfile()
    {
        CreateMap<CultureQuantityDTO, CultureQuantityGlassDTO>().ReverseMap();
    }
}
