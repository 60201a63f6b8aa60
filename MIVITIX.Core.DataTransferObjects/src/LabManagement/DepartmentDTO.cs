/*
 * Holds a department's code and name.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement;

public class DepartmentDTO : LISDTO
{    
    public string Code { get; set; }
    public string Name { get; set; }

    public DepartmentDTO()
    {
    }
}
