/*
 * Maps EDI log entries to the BillingEDILog table and links each entry to many invoices through a
 * join table.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.EDI;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.EDI
{
    internal class BillingEDILogMap : LISEntityMap<BillingEDILog>
    {
        public BillingEDILogMap()
        {
            ToTable("BillingEDILog");
            // WithMany() gives invoices no navigation back to the log, and the join table's key
            // column names follow EF defaults.
            HasMany(b => b.Invoices).WithMany().Map(m => { m.ToTable("M2MBillingEDILogInvoiceInsurance"); });
        }
    }
}
