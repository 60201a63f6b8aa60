/*
 * Controls how requisitions are written to the audit trail: which of their properties are tracked,
 * how each related record is shown as text, and how changes to their many-to-many links become
 * audit entries. The constructor registers tracked properties, some with a formatter for a related
 * entity. The overload that takes raw association entries checks the first entry's pair of records
 * and sends the batch to the typed overload for that pair. Each typed overload returns a single
 * RequisitionAuditEntry holding one change per link added or removed. UpdateAuditEntry copies the
 * requisition id onto an entry.
 */
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry
{
    /// <summary>
    /// Each IAuditAssociation interface matches one many-to-many link (collection sites,
    /// physicians, billing life stages), and each has a typed CreateAssociationChanges overload
    /// below.
    /// </summary>
    public class RequisitionAuditMap :
        AuditEntityMap<Requisition, RequisitionAuditEntry>,
        IAuditAssociation<Requisition, CollectionSite>,
        IAuditAssociation<Requisition, Physician>,
        IAuditAssociation<Requisition, BillingLifeStage>
    {
        public RequisitionAuditMap()
        {
            // Each Include names a requisition property whose changes are tracked in the audit.
            Include(x => x.Priority);
            Include(x => x.Fasting);
            Include(x => x.OrderDate);
            Include(x => x.CollectionDate);
            Include(x => x.SendNotification, null, "Timed Test Notification");
            Include(x => x.Physicians);
            Include(x => x.PatientFirstName);
            Include(x => x.PatientLastName);
            Include(x => x.PatientMiddleName);
            Include(x => x.PatientGender);
            Include(x => x.PatientCivilStatus);
            // The second lambda builds the text recorded for the related entity; a client with
            // Code "C01" and Name "Main" is stored as "C01 - Main", and a null Name concatenates
            // as empty, giving "C01 - ".
            IncludeForeignProperty<Client>(x => x.PatientClient, x => x.Code + " - " + x.Name);
            // The ?? "" records an empty string instead of null when the room has no name.
            IncludeForeignProperty<Room>(x => x.PatientRoom, x => x.Name ?? "");
            IncludeForeignProperty<Unit>(x => x.PatientUnit, x => x.Name ?? "");
            IncludeForeignProperty<Country>(x => x.PatientCountry, x => x.ISOCode + " - " + x.Name);
            IncludeForeignProperty<State>(x => x.PatientState, x => x.USPCode + " - " + x.Name);
            IncludeForeignProperty<City>(x => x.PatientCity, x => x.Name ?? "");
            IncludeForeignProperty<ZipCode>(x => x.PatientZipCode, x => x.Code ?? "");
            Include(x => x.PatientZipCodeExtra);
            Include(x => x.PatientAddress);
            Include(x => x.PatientBed);
            // Physicians are shown as "LastName, FirstName", the same format the Physicians
            // association changes use below.
            IncludeForeignProperty<Physician>(x => x.PatientPrimaryPhysician, p => p.LastName + ", " + p.FirstName);
            Include(x => x.Status);
            Include(x => x.ReportComment);
            Include(x => x.RequisitionComments);
            Include(x => x.OrderEntryAlert);
            IncludeForeignProperty<Employee>(x => x.CollectedBy, employee => employee.LastName + ", " + employee.FirstName);
            IncludeForeignProperty<Employer>(x => x.Employer, employer => employer.Code + ", " + employer.ShortName);
            IncludeForeignProperty<Attorney>(x => x.Attorney, attorney => attorney.LastName + ", " + attorney.FirstName);
            Include(x => x.ExternalCollectedBy);
            Include(x => x.InjuryDate);
            Include(x => x.RelatedToAuto, null, "Injury related to Auto");
            Include(x => x.RelatedToEmployment, null, "Injury related to Employment");
            // Additions and removals of life stages are also recorded through the BillingLifeStage
            // overload of CreateAssociationChanges.
            Include(x => x.LifeStages);
            IncludeForeignProperty<RequisitionType>(x => x.RequisitionType, x => x.Name);
        }

        /* the following methods are needed (every) time there is a new (many) =>(many) relationship */
        #region add a correct manage association for each new relationship
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Requisition, BillingLifeStage, string)> associations)
        {
            // Copying to a list means the incoming sequence, which may be a lazy Select from the
            // dispatcher, is enumerated only once.
            List<(Requisition, BillingLifeStage, string)> items = associations.ToList();
            // Every change in the batch goes to the requisition of the first item, so one call is
            // expected to carry the links of a single requisition.
            Requisition requisition = (items.FirstOrDefault().Item1);
            // The entry is a new trail record for the requisition; LogType and Type describe the
            // audit record, not the change to the link.
            var requisitionAudit = new RequisitionAuditEntry
            {
                RequisitionId = requisition.Id,
                Changes = new List<ChangeEntry>(),
                LogType = Shared.Enums.LogType.Trail,
                Type = Shared.Enums.ActionType.Create,
                Active = true
            };

            foreach ((Requisition, BillingLifeStage, string) item in items)
            {
                BillingLifeStage audit = item.Item2;
                string action = item.Item3;
                // "Insert" becomes Added and any other action, including null, becomes Deleted; a
                // life stage with Code "PRE" and Name "Prenatal" is recorded as "PRE - Prenatal"
                // under "Life Stages".
                ChangeEntry changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? Shared.Enums.ChangeType.Added : Shared.Enums.ChangeType.Deleted,
                    PropertyName = "Life Stages",
                    Value = audit.Code + " - " + audit.Name,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };
                requisitionAudit.Changes.Add(changeEntry);
            }

            // Three inserted life stages therefore give one audit entry with three changes, not
            // three entries.
            return new[] { requisitionAudit };
        }

        /// <summary>
        /// Takes raw association entries and picks the typed overload that matches the kind of
        /// entities they link.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<Audit.EntityFramework.AssociationEntry> associations)
        {

            List<Audit.EntityFramework.AssociationEntry> items = associations.ToList();
            // Returning early on an empty batch keeps the indexing below from running with no
            // entry.
            if (!items.Any())
            {
                return Enumerable.Empty<AuditEntry>();
            }
            // Only the first entry's records decide the branch, and the whole batch is taken to
            // link the same two entity types.
            var records = items.First().Records;
            // Records[0] must be the requisition and Records[1] the related entity; a pair given
            // in the other order matches no case.
            var record1 = records[0].Entity;
            var record2 = records[1].Entity;

            // The when guards check the second record's type, so the requisition type alone does
            // not choose a branch.
            switch (record1)
            {
                case Requisition _ when record2 is CollectionSite:
                    // The Select is lazy; the typed overload enumerates it when it calls ToList.
                    return CreateAssociationChanges(items.Select(x =>
                    (
                        x.Records[0].Entity as Requisition,
                        x.Records[1].Entity as CollectionSite,
                        x.Action
                    )));
                case Requisition _ when record2 is Physician:
                    return CreateAssociationChanges(items.Select(x =>
                    (
                        x.Records[0].Entity as Requisition,
                        x.Records[1].Entity as Physician,
                        x.Action
                    )));
                case Requisition _ when record2 is BillingLifeStage:
                    return CreateAssociationChanges(items.Select(x =>
                    (
                        x.Records[0].Entity as Requisition,
                        x.Records[1].Entity as BillingLifeStage,
                        x.Action
                    )));
            }

            // Pairs that match no case, such as links to other entity types, produce no audit
            // entries.
            return Enumerable.Empty<AuditEntry>();
        }

        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Requisition, CollectionSite, string)> associations)
        {
            List<(Requisition, CollectionSite, string)> items = associations.ToList();
            // As with life stages, every collection-site change is filed under the first item's
            // requisition.
            Requisition requisition = (items.FirstOrDefault().Item1);
            var requisitionAudit = new RequisitionAuditEntry
            {
                RequisitionId = requisition.Id,
                Changes = new List<ChangeEntry>(),
                LogType = Shared.Enums.LogType.Trail,
                Type = Shared.Enums.ActionType.Create,
                Active = true
            };

            foreach ((Requisition, CollectionSite, string) item in items)
            {
                CollectionSite audit = item.Item2;
                string action = item.Item3;
                // Collection sites are shown as "Code - Name" under "Collection Sites", and only
                // "Insert" counts as Added.
                ChangeEntry changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? Shared.Enums.ChangeType.Added : Shared.Enums.ChangeType.Deleted,
                    PropertyName = "Collection Sites",
                    Value = audit.Code + " - " + audit.Name,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };
                requisitionAudit.Changes.Add(changeEntry);
            }

            // All collection-site changes in the batch come back as one audit entry.
            return new[] { requisitionAudit };
        }

        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Requisition, Physician, string)> associations)
        {
            List<(Requisition, Physician, string)> items = associations.ToList();
            // Physician changes are also filed under the first item's requisition.
            Requisition requisition = (items.FirstOrDefault().Item1);
            var requisitionAudit = new RequisitionAuditEntry
            {
                RequisitionId = requisition.Id,
                Changes = new List<ChangeEntry>(),
                LogType = Shared.Enums.LogType.Trail,
                Type = Shared.Enums.ActionType.Create,
                Active = true
            };

            foreach ((Requisition, Physician, string) item in items)
            {
                Physician audit = item.Item2;
                string action = item.Item3;
                // A physician with LastName "Ruiz" and FirstName "Ana" is recorded as "Ruiz, Ana"
                // under "Physicians".
                ChangeEntry changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? Shared.Enums.ChangeType.Added : Shared.Enums.ChangeType.Deleted,
                    PropertyName = "Physicians",
                    Value = audit.LastName + ", " + audit.FirstName,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };
                requisitionAudit.Changes.Add(changeEntry);
            }

            return new[] { requisitionAudit };
        }

        #endregion add a correct manage association for each new relationship


        /// <summary>
        /// The entry is passed by ref, and this hook only sets the link to the requisition.
        /// </summary>
        protected override void UpdateAuditEntry(Requisition entity, ref RequisitionAuditEntry auditEntry)
        {
            // A null entity leaves the entry unchanged, so no RequisitionId is set.
            if (entity == null)
            {
                return;
            }

            // Ties the audit entry to the requisition by its id, the same key the association
            // overloads set.
            auditEntry.RequisitionId = entity.Id;
        }
    }
}
