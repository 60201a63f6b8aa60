/*
 * Per-diem charge row with its own status. Unlike the Charge subtypes it derives from LISEntity
 * directly, and it only optionally points to a Charge and to per-diem invoice data.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums.MasterFiles;
using System.ComponentModel.DataAnnotations.Schema;

namespace MIVITIX.Core.Domain.Data.Entities.Billing.Charges;

public class BillingPerDiemCharge : LISEntity {

    public BillingChargeStatus Status { get; set; }

    public int? ChargeId { get; set; }

    public virtual Charge Charge { get; set; }

    public int? BillingInvoicePerDiemDataId { get; set; }

    public virtual BillingInvoicePerDiemData BillingInvoicePerDiemData { get; set; }


}
