/*
 * Charge subtype that bills an organism in the context of a test. Both OrganismId and TestId are
 * required, non-nullable keys.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class OrganismCharge : Charge
{
    public virtual Organism Organism { get; set; }
    public int OrganismId { get; set; }

    public virtual Test Test { get; set; }
    public int TestId { get; set; }
}
