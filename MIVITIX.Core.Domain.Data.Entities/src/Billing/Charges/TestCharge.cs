/*
 * Simplest charge subtype: a Charge billed for one test, linked by the required TestId.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class TestCharge : Charge
{
    public virtual Test Test { get; set; }
    public int TestId { get; set; }
}
