/*
 * A join row linking a microbiology Organism to a CptCode. Both keys are non-nullable, so each row
 * needs both ends.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using System;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class M2MOrganismCptCode : LISEntity
    {
        public int OrganismId { get; set; }
        public virtual Organism Organism { get; set; }
        public int CptCodeId { get; set; }
        public virtual CptCode CptCode { get; set; }
    }
}
