/*
 * Holds a country: an ISOCode of at most two characters, a name, and the States it owns. Its
 * EntityName attribute sets Many to "Countries", and ToString returns Name.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Domain.Data.Entities.Locations
{
    [EntityName(Many = "Countries")]
    public class Country : LISEntity
    {
        [MaxLength(2)]
        public string ISOCode { get; set; }
        [MaxLength(100)]
        public string Name { get; set; }

        public virtual ICollection<State> States { get; set; }
        public override string ToString() => Name;
    }
}
