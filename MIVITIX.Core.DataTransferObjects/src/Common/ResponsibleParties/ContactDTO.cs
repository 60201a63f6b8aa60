using System;

namespace MIVITIX.Core.DataTransferObjects.Common.ResponsibleParties;

/// <summary>
/// A contact as lists and lookups show it, with its city and state as names.
/// </summary>
public class ContactDTO : LISDTO
{
    public string Code { get; set; }
    public string FirstName { get; set; }
    public string MiddleName { get; set; }
    public string LastName { get; set; }
    public string NickName { get; set; }
    public string Department { get; set; }
    public string JobTitle { get; set; }
    public string Phone { get; set; }
    public string Mobile { get; set; }
    public string Fax { get; set; }
    public string Email { get; set; }
    public DateTime? BirthDate { get; set; }
    public string City { get; set; }
    public string State { get; set; }
}
