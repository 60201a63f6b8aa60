/*
 * Maps CustomLayoutDTO to CustomLayoutModel and, through ReverseMap, back again, matching members
 * by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;

namespace App.Billing;

internal class CustomLayoutProfile : Profile
{
    public CustomLayoutProfile()
    {
        CreateMap<CustomLayoutDTO, CustomLayoutModel>()
            .ReverseMap();
    }
}
