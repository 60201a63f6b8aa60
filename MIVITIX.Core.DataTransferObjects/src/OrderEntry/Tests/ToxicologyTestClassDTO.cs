/*
 * Holds a toxicology test class's code, name and description with the ids of its tests; the
 * attribute gives singular and plural names.
 */
using MIVITIX.Core.Shared.Attributes;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Tests
{
    [EntityName(One = "Toxicology Test Class", Many = "Toxicology Test Classes")]
    public class ToxicologyTestClassDTO : LISDTO
    {
        public string Code { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        public virtual IEnumerable<int> Tests { get; set; }
    }
}
