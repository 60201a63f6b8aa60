using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing;

/// <summary>
/// A view model for grid display of patient SexualOrientationDTO
/// </summary>
internal class SexualOrientationViewModel : LISDTO
{
    /// <summary>
    /// Gets/Sets the Code of the sexual orientation
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Gets/Sets the name of the sexual orientation
    /// </summary>
    public string Name { get; set; }
}
