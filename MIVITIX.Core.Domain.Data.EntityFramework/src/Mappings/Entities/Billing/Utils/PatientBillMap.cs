/*
 * Ties each PatientBill to a required Patient and a required Client. Deleting a client does not
 * cascade, so a client's bills must be removed before the client itself can be deleted.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Utils;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Billing.Utils
{
    internal class PatientBillMap : LISEntityMap<PatientBill>
    {
        public PatientBillMap()
        {
            HasRequired(t => t.Patient).WithMany(m => m.PatientBills).HasForeignKey(t => t.PatientId);
            HasRequired(t => t.Client).WithMany(m => m.PatientBills).HasForeignKey(t => t.ClientId).WillCascadeOnDelete(false);
        }
    }
}
