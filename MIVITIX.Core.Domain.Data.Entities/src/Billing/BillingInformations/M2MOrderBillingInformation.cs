/*
 * Join row linking an order to a patient billing information record. Position stores an ordering
 * number among the billing records attached to the same order.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.BillingInformations;

public class M2MOrderBillingInformation : LISEntity
{
    public int OrderId { get; set; }
    public virtual Order Order { get; set; }

    public int BillingId { get; set; }
    public virtual PatientBillingInformation Billing { get; set; }

    public int Position { get; set; }
}
