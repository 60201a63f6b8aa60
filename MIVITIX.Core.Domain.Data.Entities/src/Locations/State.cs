/*
 * Holds a state: a code of up to six characters and a name. CountryId is a plain int, so every
 * state references one country. Cities holds the state's cities.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;

namespace MIVITIX.Core.Domain.Data.Entities.Locations
{
    public class State : LISEntity
    {
        [MaxLength(6)]
        public string USPCode { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }
        public int CountryId { get; set; }
        public virtual Country Country { get; set; }
        public virtual ICollection<City> Cities { get; set; }
        public override string ToString() => Name;
    }
}
