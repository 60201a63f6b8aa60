using AutoMapper;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing;

/// <summary>
/// A mapping profile for SexualOrientationDTO and SexualOrientationViewModel
/// </summary>
internal class SexualOrientationViewModelProfile : Profile
{
    /// <summary>
    /// Construct a new instance
    /// </summary>
    public SexualOrientationViewModelProfile()
    {
        // One-way map. Edits made in the grid view model are not mapped back by this profile.
        CreateMap<SexualOrientationDTO, SexualOrientationViewModel>();
    }
}
