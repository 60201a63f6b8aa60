/*
 * Join row mapping a test to a CPT code. Quantity holds a count kept on the link itself.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;

public class M2MBillingCptCodeTest : LISEntity
{
    public int TestId { get; set; }
    public virtual Test Test { get; set; }

    public int BillingCptCodeId { get; set; }
    public virtual BillingCptCode CptCode { get; set; }

    public int Quantity { get; set; }
}
