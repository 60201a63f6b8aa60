/*
 * Maps BillingInvoicePerDiemData to its table and requires each row to reference a patient via
 * PatientId.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Transactions.Invoices;

internal class BillingInvoicePerDiemDataMap : LISEntityMap<BillingInvoicePerDiemData>
{
    public BillingInvoicePerDiemDataMap()
    {
        ToTable("BillingInvoicePerDiemData");


        // Cascade is turned off, so deleting a patient does not remove these rows. The foreign key
        // instead blocks deleting a patient who is still referenced.
        HasRequired(x => x.Patient)
            .WithMany()
            .HasForeignKey(m => m.PatientId)
            .WillCascadeOnDelete(false);
    }
}
