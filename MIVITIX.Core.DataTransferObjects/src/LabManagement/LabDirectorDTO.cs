/*
 * Holds a lab director's first and last names.
 */
namespace MIVITIX.Core.DataTransferObjects.LabManagement;

public class LabDirectorDTO : LISDTO
{
    public string FirstName { get; set; }
    public string LastName { get; set; }

    public LabDirectorDTO()
    {
    }
}
