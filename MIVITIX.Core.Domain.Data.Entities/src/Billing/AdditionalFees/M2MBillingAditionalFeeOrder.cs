/*
 * Join row attaching an additional fee to an order. It carries billing state for that link only:
 * whether it is included in an invoice, its charge status and an optional physician.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;

public class M2MBillingAditionalFeeOrder : LISEntity
{
    /// <summary>
    /// New links start at BillingLevel Pending instead of whatever the enum default would be.
    /// </summary>
    public M2MBillingAditionalFeeOrder()
    {
        BillingLevel = BillChargeStatus.Pending;
    }
    public int OrderId { get; set; }
    public virtual Order Order { get; set; }

    public int AditionalFeeId { get; set; }
    public virtual BillingAditionalFee AditionalFee { get; set; }

    public bool IncludedInInvoice { get; set; }

    public BillChargeStatus BillingLevel { get; set; }

    public int? PhysicianId { get; set; }
    public virtual Physician Physician { get; set; }


}
