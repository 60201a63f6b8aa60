/*
 * Row linking a charge to a CPT code. The code reference is optional because CptCodeId is
 * nullable.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class ChargeCptCode : LISEntity
{
    public virtual Charge Charge { get; set; }

    public virtual BillingCptCode CptCode { get; set; }
    public int? CptCodeId { get; set; }
}
