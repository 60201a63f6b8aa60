/*
 * Maps a Country entity's ISO code, name, active flag and state ids.
 */
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Locations;

public class CountryDTO : LISDTO
{
    public string ISOCode { get; set; }
    public string Name { get; set; }
    public virtual IEnumerable<int> States { get; set; }

    public CountryDTO()
    {
        
    }

    public CountryDTO(Domain.Data.Entities.Locations.Country c)
    {
        Id = c.Id;
        ISOCode = c.ISOCode;
        Name = c.Name;
        Active = c.Active;
        // States is null when the entity's States is null; otherwise it is a deferred id query
        // over that collection.
        States = c.States?.Select(x => x.Id);
    }
}
