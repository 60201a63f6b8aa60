/*
 * Holds a state's USP code and name, with the country as a plain string.
 */
namespace MIVITIX.Core.DataTransferObjects.Locations;

public class StateDTO : LISDTO
{
    public string USPCode { get; set; }
    public string Name { get; set; }

    public string Country { get; set; }

    public StateDTO()
    {
        
    }
}
