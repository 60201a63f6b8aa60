/*
 * Holds up to four optional billing modifiers for one charge, reached from
 * Charge.ModifierForInsuranceCharge. Each slot pairs a nullable id with its navigation property,
 * so any slot may be empty.
 */
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class ChargeInsuranceModifier : LISEntity
{
    public virtual Charge Charge { get; set; }

    public virtual BillingModifier Modifier1 { get; set; }
    public int? Modifier1Id { get; set; }

    public virtual BillingModifier Modifier2 { get; set; }
    public int? Modifier2Id { get; set; }

    public virtual BillingModifier Modifier3 { get; set; }
    public int? Modifier3Id { get; set; }

    public virtual BillingModifier Modifier4 { get; set; }
    public int? Modifier4Id { get; set; }

}
