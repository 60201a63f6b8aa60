/*
 * Charge subtype that bills one travel fee, linked by TravelFeeId, with the order and pricing
 * fields inherited from Charge.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class TravelFeeCharge : Charge
{
    public virtual BillingTravelFee TravelFee { get; set; }
    public int TravelFeeId { get; set; }

}
