/*
 * Charge subtype that bills one additional fee, referenced by AdditionalFeeId, on top of the order
 * and pricing fields inherited from Charge.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class AdditionalFeeCharge : Charge
{
    public virtual BillingAditionalFee AdditionalFee { get; set; }
    public int AdditionalFeeId { get; set; }

}
