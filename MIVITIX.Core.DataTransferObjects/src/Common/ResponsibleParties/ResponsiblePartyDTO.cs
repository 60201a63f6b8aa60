using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

/// <summary>
/// A contact or attorney listed as a patient's responsible party; Id is the contact's or attorney's id,
/// Type says which of the two it is, Order sets its rank.
/// </summary>
public class ResponsiblePartyDTO : LISDTO
{
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Phone { get; set; }
    public int Order { get; set; }
    public ResponsiblePartyType Type { get; set; }

    public string TypeFormatted => global::System.Enum.GetName(typeof(ResponsiblePartyType), Type)?.ToUpperInvariant();
}
