/*
 * Records changes to the contacts linked to a patient as responsible parties in that patient's
 * demographic audit log. The constructor tracks the contact, Order and Relationship of each row.
 * The overrides key rows by PatientId, build a Demographic entry for that patient, label the
 * collection "Responsible Party Contacts", and render each row as the contact's name in "LastName,
 * FirstName" form.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.ResponsibleParties
{
    public class M2MResponsiblePartyContactsAuditMap : AuditM2MEntityMap<ResponsiblePartyContacts, PatientAuditEntry>
    {
        public M2MResponsiblePartyContactsAuditMap()
        {
            // This uses the same name format as GetValue, so the tracked contact and the row text
            // read alike in the log.
            IncludeForeignProperty(x => x.Contact, contact => contact.LastName + ", " + contact.FirstName);
            Include(x => x.Order);
            Include(x => x.Relationship);
        }

        protected override PatientAuditEntry GetAuditEntry(int mainForeignKey)
        {
            // The key is stored as PatientId, which matches the PatientId that the selector below
            // reads from each row.
            return new PatientAuditEntry { PatientId = mainForeignKey, LogType = LogType.Demographic };
        }

        protected override Func<ResponsiblePartyContacts, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.PatientId;
        }

        protected override string GetPropertyName()
        {
            return "Responsible Party Contacts";
        }

        protected override string GetValue(DbContext context, ResponsiblePartyContacts entity)
        {
            // Falls back to a lookup by ContactId when the navigation is not loaded.
            var contact = entity.Contact ?? context.Set<Contact>().FirstOrDefault(x => x.Id == entity.ContactId);
            // For LastName "Last" and FirstName "First" this gives "Last, First".
            return contact.LastName + ", " + contact.FirstName;
        }
    }
}
