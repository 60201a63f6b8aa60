namespace MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties.Attorneys;

/// <summary>
/// An attorney as lists and lookups show it.
/// </summary>
public class AttorneyDTO : LISDTO
{
    public string Code { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Phone { get; set; }
    public string Email { get; set; }
    public string Url { get; set; }
}
