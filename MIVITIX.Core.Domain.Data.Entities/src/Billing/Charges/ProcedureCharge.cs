/*
 * Charge subtype that bills a microbiology procedure under a test. ProcedureId and TestId are both
 * required, non-nullable keys.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class ProcedureCharge : Charge
{
    public virtual Procedure Procedure { get; set; }
    public int ProcedureId { get; set; }

    public virtual Test Test { get; set; }
    public int TestId { get; set; }
}
