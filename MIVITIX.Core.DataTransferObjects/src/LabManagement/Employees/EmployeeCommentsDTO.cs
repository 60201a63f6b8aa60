/*
 * Holds an employee's comments and termination reason text.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement.Employees;

public class EmployeeCommentsDTO : LISDTO
{
    public string TerminatedReason { get; set; }
    public string Comments { get; set; }

    public EmployeeCommentsDTO()
    {
    }
}
