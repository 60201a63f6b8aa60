/*
 * Holds one billable charge line for an insurance invoice, pairing a unit price and count with an
 * optional CPT code and computing the line total.
 */
using System;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;

[Obsolete("This wont be used anymore.")]
public class InsuranceInvoiceCharge
{
    public int ReferenceId { get; set; }
    public int? ForeignId { get; set; }
    public decimal ChargePrice { get; set; }
    public bool IsNativePrice { get; set; }
    public int UnitCount { get; set; }
    public int Number { get; set; }

    public BillableType Type { get; set; }
    public BillChargeStatus Status { get; set; }
    public decimal TotalPrice
    {
        // Recomputed on each read, so 12.50 with 3 units gives 37.50, and zero units gives zero.
        get { return ChargePrice * UnitCount; }
    }
    public int? CptCodeId { get; set; }
    public CptCode CptCode { get; set; }
}
