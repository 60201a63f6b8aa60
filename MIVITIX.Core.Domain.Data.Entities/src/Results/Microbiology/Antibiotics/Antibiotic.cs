/*
 * An antibiotic entity linked to its groups and to the organism final-result rows that record an
 * interpretation against it.
 */
using System.Collections.Generic;

using MIVITIX.Core.Domain.Data.Entities.Common;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Antibiotics
{
    public class Antibiotic : MultiNamedEntity
    {
        public virtual ICollection<AntibioticGroup> Groups { get; set; }
        public virtual ICollection<M2MAntibioticM2MOrganismMicrobiologyFinalResult> M2MAntibioticM2MOrganismMicrobiologyFinalResults { get; set; }
    }
}
