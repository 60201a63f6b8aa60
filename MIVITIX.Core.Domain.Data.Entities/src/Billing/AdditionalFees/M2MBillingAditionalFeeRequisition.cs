/*
 * Join row attaching an additional fee to a requisition, with its own invoice flag and charge
 * status. It mirrors the order link but has no physician.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

public class M2MBillingAditionalFeeRequisition : LISEntity
{
    /// <summary>
    /// Each new link begins with BillingLevel Pending.
    /// </summary>
    public M2MBillingAditionalFeeRequisition()
    {
        BillingLevel = BillChargeStatus.Pending;
    }
    public int RequisitionId { get; set; }
    public virtual Requisition Requisition { get; set; }

    public int AditionalFeeId { get; set; }
    public virtual BillingAditionalFee AditionalFee { get; set; }

    public bool IncludedInInvoice { get; set; }

    public BillChargeStatus BillingLevel { get; set; }
}
