/*
 * Gathers antibiotics into a group; Antibiotic.Groups and Organism.AntibioticGroups point back
 * here, so both links are many-to-many with no join class.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics
{
    public class AntibioticGroup : MultiNamedEntity
    {
        public virtual ICollection<Antibiotic> Antibiotics { get; set; }
        public virtual ICollection<Organism> Organisms { get; set; }
        public virtual ICollection<Test> Tests { get; set; }
    }
}
