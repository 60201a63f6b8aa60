namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employers;

/// <summary>
/// An employer as lists and lookups show it.
/// </summary>
public class EmployerDTO : LISDTO
{
    public string Code { get; set; }
    public string ShortName { get; set; }
    public string LongName { get; set; }
    public string Phone { get; set; }
    public string Fax { get; set; }
    public string Email { get; set; }
    public string Url { get; set; }
}
