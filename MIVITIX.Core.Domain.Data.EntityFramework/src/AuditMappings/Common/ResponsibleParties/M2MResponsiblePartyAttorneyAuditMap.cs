/*
 * Records changes to the attorneys linked to a patient as responsible parties in that patient's
 * demographic audit log. The constructor tracks the attorney, Order and Relationship of each row.
 * The overrides key every row by PatientId, build a Demographic entry for that patient, label the
 * collection "Responsible Party Attorneys", and render each row as the attorney's name.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.ResponsibleParties
{
    public class M2MResponsiblePartyAttorneyAuditMap : AuditM2MEntityMap<ResponsiblePartyAttorney, PatientAuditEntry>
    {
        public M2MResponsiblePartyAttorneyAuditMap()
        {
            // The attorney is shown as "LastName, FirstName", the same format GetValue returns.
            IncludeForeignProperty(x => x.Attorney, contact => contact.LastName + ", " + contact.FirstName);
            Include(x => x.Order);
            Include(x => x.Relationship);
        }

        /// <summary>
        /// GetAuditEntry stores its key as PatientId, and the selector below reads PatientId, so
        /// both sides of this map are keyed by patient.
        /// </summary>
        protected override PatientAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new PatientAuditEntry { PatientId = mainForeignKey, LogType = LogType.Demographic };
        }

        protected override Func<ResponsiblePartyAttorney, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.PatientId;
        }

        protected override string GetPropertyName()
        {
            return "Responsible Party Attorneys";
        }

        protected override string GetValue(DbContext context, ResponsiblePartyAttorney entity)
        {
            // Falls back to a lookup by AttorneyId when the navigation is not loaded.
            var attorney = entity.Attorney ?? context.Set<Attorney>().FirstOrDefault(x => x.Id == entity.AttorneyId);
            // For LastName "Last" and FirstName "First" this gives "Last, First".
            return attorney.LastName + ", " + attorney.FirstName;
        }
    }
}
