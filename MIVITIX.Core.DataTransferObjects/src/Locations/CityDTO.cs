/*
 * Holds a city's name and state id, with the state name flattened in.
 */
namespace MIVITIX.Core.DataTransferObjects.Locations;

public class CityDTO : LISDTO
{
    public int StateId { get; set; }
    public string Name { get; set; }

    public string StateName { get; set; }

    public CityDTO()
    {
    }
}
