/*
 * Holds a zip code with its city id, the flattened city, state and country names, and a nested
 * CityDTO that may be null.
 */
namespace MIVITIX.Core.DataTransferObjects.Locations;

public class ZipCodeDTO : LISDTO
{
    public string Code { get; set; }
    public string CityName { get; set; }

    public int CityId { get; set; }
    public string StateName { get; set; }
    public string CountryName { get; set; }

    public CityDTO City { get; set; }

    public ZipCodeDTO()
    {
    }
}
