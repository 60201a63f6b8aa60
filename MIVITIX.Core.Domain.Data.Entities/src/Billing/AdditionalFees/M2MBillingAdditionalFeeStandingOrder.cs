/*
 * Join row pairing one standing order with one additional fee. A fee can therefore apply to many
 * standing orders, and each standing order can carry many fees.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

public class M2MBillingAdditionalFeeStandingOrder : LISEntity
{
    public int StandingOrderId { get; set; }
    public virtual StandingOrder StandingOrder { get; set; }

    public int AdditionalFeeId { get; set; }
    public virtual BillingAditionalFee AdditionalFee { get; set; }
}
