/*
 * Links a client to an employee, with an integer Sort value.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

public class M2MClientEmployeeDTO : LISDTO
{
    public int ClientId { get; set; }
    public int EmployeeId { get; set; }
	public int Sort { get; set; }
    
    public M2MClientEmployeeDTO()
    {
    }
}
