/*
 * A reflex rule's microbiology match: a required Organism, an optional CultureQuantity, and the
 * owning ReflexRule by RuleId. ReflexRule lists these entries under MicrobiologyMatches.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Reflexives;

public class ReflexMicrobiologyMatch : LISEntity
{
    public int OrganismId { get; set; }
    public virtual Organism Organism { get; set; }

    public int? CultureQuantityId { get; set; }
    public virtual CultureQuantity CultureQuantity { get; set; }
    public int RuleId { get; set; }
    public virtual ReflexRule Rule { get; set; }
}
