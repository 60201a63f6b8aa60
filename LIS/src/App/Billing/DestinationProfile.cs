/*
 * Registers a one-way AutoMapper map from DestinationDTO to DestinationGlassDTO, with every target
 * member bound explicitly.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Transmissions.Destinations;

namespace App.Billing;

internal class DestinationProfile : Profile
{
    public DestinationProfile()
    {
        CreateMap<DestinationDTO, DestinationGlassDTO>()
            .ForMember(des => des.Code, src => src.MapFrom(o => o.Code))
            .ForMember(des => des.Name, src => src.MapFrom(o => o.DestinationName))
            .ForMember(des => des.Type, src => src.MapFrom(o => o.DestinationType))
            .ForMember(des => des.ContactInfo, src => src.MapFrom(o => o.ContactInfo))
            .ForMember(des => des.Email, src => src.MapFrom(o => o.Email));
    }
}
