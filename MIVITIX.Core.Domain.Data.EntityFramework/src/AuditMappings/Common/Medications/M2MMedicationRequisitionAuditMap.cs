/*
 * Maps a link row between a requisition and a medication onto requisition audit data through
 * AuditM2MEntityMap overrides. RequisitionId keys a RequisitionAuditEntry tagged with the
 * Requisition log type. The constructor registers the Medication navigation and the row's Confirm
 * value, and GetValue renders the medication as "Code - Name" under the label "Medications".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using System.Data.Entity;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.Medications
{
    public class M2MMedicationRequisitionAuditMap : AuditM2MEntityMap<M2MMedicationRequisition, RequisitionAuditEntry>
    {
        public M2MMedicationRequisitionAuditMap()
        {
            // Uses the same "Code - Name" layout as GetValue, so a medication reads alike on
            // either path.
            IncludeForeignProperty(x => x.Medication,
                medication => $"{medication.Code} - {medication.Name}");

            Include(x => x.Confirm);
        }

        protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new RequisitionAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.Requisition,
                RequisitionId = mainForeignKey
            };
        }

        protected override System.Func<M2MMedicationRequisition, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.RequisitionId;
        }

        protected override string GetPropertyName() => "Medications";

        /// <summary>
        /// Falls back to a lookup by MedicationId when the navigation is not loaded.
        /// </summary>
        protected override string GetValue(DbContext context, M2MMedicationRequisition entity)
        {
            // When the navigation is not loaded, the medication comes from the context's
            // Medication set, matched on the row's MedicationId.
            var medication = entity.Medication ?? context.Set<Medication>().FirstOrDefault(x => x.Id == entity.MedicationId);
            return $"{medication.Code} - {medication.Name}";
        }
    }
}
