/*
 * Configures a two-way AutoMapper map between GenderIdentityDTO and GenderIdentityModel, matching
 * members by name.
 */
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing;

internal class GenderIdentityProfile : Profile
{
    public GenderIdentityProfile()
    {
        CreateMap<GenderIdentityDTO, GenderIdentityModel>()
            .ReverseMap();
    }
}
