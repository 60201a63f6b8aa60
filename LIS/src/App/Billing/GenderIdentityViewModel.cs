using AutoMapper;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;

namespace App.Billing;

/// <summary>
/// A view model for grid display of patient GenderIdentityDTO
/// </summary>
internal class GenderIdentityViewModel : LISDTO
{
    /// <summary>
    /// Gets/Sets the Code of the gender identity
    /// </summary>
    public string Code { get; set; }

    /// <summary>
    /// Gets/Sets the name of the gender identity
    /// </summary>
    public string Name { get; set; }
}
