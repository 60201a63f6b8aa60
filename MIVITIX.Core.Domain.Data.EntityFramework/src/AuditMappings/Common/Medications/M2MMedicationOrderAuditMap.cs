/*
 * Records changes to the link rows between an order and a medication in that order's audit log.
 * The constructor registers with the base map the values to track for each row. The overrides
 * supply the audit entry for an order key, the selector that reads that key from a row, the label
 * "Medications" for the collection, and a readable text for a single row.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.Medications
{
    public class M2MMedicationOrderAuditMap : AuditM2MEntityMap<M2MMedicationOrder, OrderAuditEntry>
    {
        public M2MMedicationOrderAuditMap()
        {
            // A changed medication is shown as code and name joined by " - ", the same format
            // GetValue returns for the row.
            IncludeForeignProperty(x => x.Medication, x => x.Code + " - " + x.Name);
            Include(x => x.Confirm);
        }

        /// <summary>
        /// The key passed in is stored as OrderId, which matches the OrderId read by
        /// GetMainForeignKeySelector.
        /// </summary>
        protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new OrderAuditEntry { OrderId = mainForeignKey, LogType = LogType.Collection };
        }

        protected override Func<M2MMedicationOrder, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.OrderId;
        }

        protected override string GetPropertyName()
        {
            return "Medications";
        }

        protected override string GetValue(DbContext context, M2MMedicationOrder entity)
        {
            // The loaded navigation is used when present, otherwise the Medication set is queried
            // by MedicationId.
            var medication = entity.Medication ?? context.Set<Medication>().FirstOrDefault(x => x.Id == entity.MedicationId);

            // A medication that cannot be found raises an error naming both keys, so no blank or
            // partial text is written.
            if (medication == null)
            {
                throw new InvalidOperationException($"Unable to find Medication for M2MMedicationOrder(OrderId = {entity.OrderId}, MedicationId = {entity.MedicationId})");
            }

            // For Code "A1" and Name "Aspirin" this gives "A1 - Aspirin".
            return $"{medication.Code} - {medication.Name}";
        }
    }
}
