/*
 * Defines which Patient fields are recorded in PatientAuditEntry records, and turns
 * patient–medication link changes into audit entries. The constructor registers plain fields and
 * related entities; each related entity is logged through a chosen display value. The untyped
 * CreateAssociationChanges checks the entity types on the first association, then passes typed
 * tuples to the overload. That overload gathers all of them into a single update entry.
 * UpdateAuditEntry copies the patient's Id onto the entry it is given.
 */
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry
{
    public class PatientAuditMap : AuditEntityMap<Patient, PatientAuditEntry>, IAuditAssociation<Patient, Medication>
    {
        public PatientAuditMap()
        {
            Include(x => x.SSN);
            Include(x => x.LastName);
            Include(x => x.FirstName);
            Include(x => x.BirthDate);
            Include(x => x.Gender);
            Include(x => x.Race);
            Include(x => x.CivilStatus);
            Include(x => x.Ethnicity);
            Include(x => x.Bed);
            Include(x => x.MedicalRecordId);
            Include(x => x.StateIdentification);

            Include(x => x.Address);
            Include(x => x.ZipCodeExtra);
            // A related entity is logged by a readable field rather than its key. Here the state
            // is logged by its Name.
            IncludeForeignProperty(x => x.State, c => c.Name);
            IncludeForeignProperty(x => x.City, c => c.Name);
            IncludeForeignProperty(x => x.Country, c => c.Name);
            IncludeForeignProperty(x => x.ZipCode, c => c.Code);
            Include(x => x.Phone);
            Include(x => x.Fax);
            Include(x => x.Mobile);
            Include(x => x.Email);
            IncludeForeignProperty(x => x.CitizenOf, c => c.Name);
            IncludeForeignProperty(x => x.Language, c => c.Name);
            IncludeForeignProperty(x => x.Client, c => c.Name);
            IncludeForeignProperty(x => x.Unit, c => c.Name);
            IncludeForeignProperty(x => x.Room, c => c.Name);
            // The physician is logged as "LastName, FirstName", with a comma and a space between
            // the two names.
            IncludeForeignProperty(x => x.PrimaryPhysician, p => $"{p.LastName}, {p.FirstName}");
        }

        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
        {
            // Materializing the list once lets Any, First and Select reuse it without enumerating
            // the source again.
            var listAssociations = associations.ToList();

            if (!listAssociations.Any())
            {
                return Enumerable.Empty<AuditEntry>();
            }

            var entries = listAssociations.First().Records;

            // Only the first association's records decide the type pair. Records[0] is taken as
            // the patient side and Records[1] as the medication side.
            var (entityEntry1, entityEntry2) = (entries[0].Entity, entries[1].Entity);

            if (entityEntry1 is Patient && entityEntry2 is Medication)
            {
                return CreateAssociationChanges(listAssociations.Select(x => (x.Records[0].Entity as Patient, x.Records[1].Entity as Medication, x.Action)));
            }

            // Any other pairing of entity types produces no audit entries.
            return Enumerable.Empty<AuditEntry>();
        }

        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Patient Patient, Medication Medication, string Action)> associations)
        {
            var listAssociations = associations.ToList();

            // The first tuple's patient supplies the PatientId, so every association in the batch
            // is logged under that patient.
            Patient modifiedDrug = listAssociations.FirstOrDefault().Patient;

            var patientAudit = new PatientAuditEntry
            {
                PatientId = modifiedDrug.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Trail,
                Type = ActionType.Update,
                Active = true
            };

            foreach (var association in listAssociations)
            {
                // An Action of "Insert" maps to Create, and any other string maps to Delete. Value
                // joins the code and name with a hyphen, so code "A1" and name "Aspirin" give
                // "A1-Aspirin".
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = association.Action == "Insert" ? ChangeType.Create : ChangeType.Delete,
                    PropertyName = "Medication",
                    Value = association.Medication.Code + "-" + association.Medication.Name,
                    LastModifiedDate = System.DateTime.UtcNow,
                    CreatedDate = System.DateTime.UtcNow
                };
                patientAudit.Changes.Add(change);
            }

            // Three link changes yield one entry holding three ChangeEntry items.
            return new[] { patientAudit };
        }

        protected override void UpdateAuditEntry(Patient entity, ref PatientAuditEntry auditEntry)
        {
            // A null entity leaves the audit entry unchanged.
            if (entity is null)
            {
                return;
            }

            auditEntry.PatientId = entity.Id;
        }
    }

}
