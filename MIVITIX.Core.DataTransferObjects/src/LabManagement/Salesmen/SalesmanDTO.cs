/*
 * Holds a salesman's code, first and last names and commission.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement.Salesmen;

public class SalesmanDTO : LISDTO
{
    public string Code { get; set; }
    public string FirstName { get; set; }
    public string LastName { get; set; }
    public float Commission { get; set; }

    /// <summary>
    /// Puts the last name first: LastName "A" and FirstName "B" give "A B", and a null part leaves
    /// a stray space.
    /// </summary>
    public string Name => $"{LastName} {FirstName}";
    
    public SalesmanDTO()
    {
    }
}
