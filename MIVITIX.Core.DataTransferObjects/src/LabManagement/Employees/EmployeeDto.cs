namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

/// <summary>
/// An employee as lists and lookups show it: code, names and user name (mapped from Employee by
/// name).
/// </summary>
public class EmployeeDto : LISDTO
{
    public string Code { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public string Username { get; set; }
    public string FullName => FirstName + " " + LastName;
}
