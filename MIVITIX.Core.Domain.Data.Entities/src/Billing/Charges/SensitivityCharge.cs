/*
 * Charge subtype for a billing sensitivity, keyed by three required ids: the sensitivity, the
 * organism and the test. It carries one more link than OrganismCharge.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class SensitivityCharge : Charge
{
    public virtual BillingSensitivity Sensitivity { get; set; }
    public int SensitivityId { get; set; }

    public virtual Organism Organism { get; set; }
    public int OrganismId { get; set; }

    public virtual Test Test { get; set; }
    public int TestId { get; set; }
}
