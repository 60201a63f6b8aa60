/*
 * Join row between an additional fee and a CPT code. Quantity keeps a count on the link itself, so
 * the same pair can carry a number other than one.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.CptCodes;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

public class M2MBillingAditionalFeeCptCode : LISEntity

{
    public int BillingAditionalFeeId { get; set; }
    public virtual BillingAditionalFee BillingAditionalFee { get; set; }

    public int BillingCptCodeId { get; set; }
    public virtual BillingCptCode CptCode { get; set; }

    public int Quantity { get; set; }
}
