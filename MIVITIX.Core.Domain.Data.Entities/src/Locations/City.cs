/*
 * Holds a city: a name, a required StateId linking it to exactly one State, and the ZIP codes
 * under it. Its EntityName attribute sets Many to "Cities".
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Shared.Attributes;

namespace MIVITIX.Core.Domain.Data.Entities.Locations
{
    [EntityName(Many = "Cities")]
    public class City : LISEntity
    {
        [MaxLength(50)]
        public string Name { get; set; }
        public int StateId { get; set; }
        public virtual State State { get; set; }
        public virtual ICollection<ZipCode> ZipCodes { get; set; }
        public override string ToString() => Name;
    }
}
