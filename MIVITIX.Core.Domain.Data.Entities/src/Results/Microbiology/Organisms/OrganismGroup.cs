/*
 * Group of organisms tied to tests; Organism.OrganismGroups points back here, so the organism link
 * is many-to-many.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms
{
    public class OrganismGroup : MultiNamedEntity
    {
        public virtual ICollection<Test> Tests { get; set; }
        public virtual ICollection<Organism> Organisms { get; set; }
    }
}
