using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing;

/// <summary>
/// A mapping profile for GenderIdentityDTO and GenderIdentityViewModel
/// </summary>
internal class GenderIdentityViewModelProfile : Profile
{
    /// <summary>
    /// Construct a new instance
    /// </summary>
    public GenderIdentityViewModelProfile()
    {
        // One-way map. Edits made in the grid view model are not mapped back by this profile.
        CreateMap<GenderIdentityDTO, GenderIdentityViewModel>();
    }
}
