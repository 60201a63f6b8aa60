/*
 * Match entry pairing a required Organism id with a nullable CultureQuantity id and a Sensitivity
 * flag. Unlike ReflexMicrobiologyMatch, it holds no rule id.
 */
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

namespace MIVITIX.Core.Domain.Data.Entities.Rules.Autovalidations;

public class AutovalidationRuleMicrobiologyMatches : LISEntity
{
    public int OrganismId { get; set; }
    public virtual Organism Organism { get; set; }

    public int? CultureQuantityId { get; set; }
    public virtual CultureQuantity CultureQuantity { get; set; }

    public bool Sensitivity { get; set; }
}
