/*
 * Registers an AutoMapper map between CustomLayoutDTO and CustomLayoutListItem, with ReverseMap so
 * values copy both ways.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Reports.Volume;

namespace App.Billing;

internal class CustomLayoutListItemProfile : Profile
{
    public CustomLayoutListItemProfile()
    {
        CreateMap<CustomLayoutDTO, CustomLayoutListItem>()
            .ReverseMap();
    }
}
