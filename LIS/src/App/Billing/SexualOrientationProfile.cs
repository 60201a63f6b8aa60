/*
 * Configures a two-way AutoMapper map between SexualOrientationDTO and SexualOrientationModel,
 * matching members by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing;

internal class SexualOrientationProfile : Profile
{
    public SexualOrientationProfile()
    {
        CreateMap<SexualOrientationDTO, SexualOrientationModel>()
            .ReverseMap();
    }
}
