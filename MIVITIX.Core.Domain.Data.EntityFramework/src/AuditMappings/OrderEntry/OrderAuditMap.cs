/*
 * Declares which Order fields feed the audit trail and turns changes to an order's many-to-many
 * links into order audit entries. The constructor registers plain fields with Include and
 * reference fields with IncludeForeignProperty plus a text selector. The AssociationEntry overload
 * checks the entity types of the first record pair and forwards the whole batch to one of three
 * typed overloads. Each typed overload returns a single Update entry for the order, with one
 * ChangeEntry per linked row. UpdateAuditEntry stamps the order id onto entries built through the
 * base map.
 */
using System.Collections.Generic;
using System.Linq;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Common.ResponsibleParties;
using MIVITIX.Core.Domain.Data.Entities.LabManagement;
using MIVITIX.Core.Domain.Data.Entities.LabManagement.Employees;
using MIVITIX.Core.Domain.Data.Entities.Locations;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.CollectionSites;
using MIVITIX.Core.Domain.Data.Entities.Transmissions.AdditionalCopies;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry
{
    /// <summary>
    /// The three IAuditAssociation interfaces match the three link types that
    /// CreateAssociationChanges can route: collection sites, physicians and billing life stages.
    /// </summary>
    public class OrderAuditMap :
        AuditEntityMap<Order, OrderAuditEntry>,
        IAuditAssociation<Order, CollectionSite>,
        IAuditAssociation<Order, Physician>,
        IAuditAssociation<Order, BillingLifeStage>
    {
        /// <summary>
        /// Calls are grouped into order data, patient demographics, and status, billing and injury
        /// fields; the grouping has no effect on behaviour.
        /// </summary>
        public OrderAuditMap()
        {
            Include(x => x.Priority);
            Include(x => x.Fasting);
            Include(x => x.OrderDate);
            Include(x => x.CollectionDate);
            Include(x => x.ReceivedDate);
            Include(x => x.Physicians);

            Include(x => x.PatientFirstName);
            Include(x => x.PatientLastName);
            Include(x => x.PatientMiddleName);
            Include(x => x.PatientGender);
            Include(x => x.PatientCivilStatus);
            // The second lambda builds the display text for the referenced row; for example, Code
            // "C1" and Name "North" give "C1 - North".
            IncludeForeignProperty<Client>(
                x => x.PatientClient,
                x => x.Code + " - " + x.Name);
            // The ?? "" turns a null Name into an empty string; the concatenating selectors need
            // no guard because C# treats null operands as empty strings.
            IncludeForeignProperty<Room>(
                x => x.PatientRoom,
                x => x.Name ?? "");
            IncludeForeignProperty<Unit>(
                x => x.PatientUnit,
                x => x.Name ?? "");
            IncludeForeignProperty<Country>(
                x => x.PatientCountry,
                x => x.ISOCode + " - " + x.Name);
            IncludeForeignProperty<State>(
                x => x.PatientState,
                x => x.USPCode + " - " + x.Name);
            IncludeForeignProperty<City>(
                x => x.PatientCity,
                x => x.Name ?? "");
            IncludeForeignProperty<ZipCode>(
                x => x.PatientZipCode,
                x => x.Code ?? "");
            Include(x => x.PatientZipCodeExtra);
            Include(x => x.PatientAddress);
            Include(x => x.PatientBed);
            IncludeForeignProperty<Physician>(
                x => x.PatientPrimaryPhysician,
                p => p.LastName + ", " + p.FirstName);

            Include(x => x.Status);
            Include(x => x.BillingStatus);
            Include(x => x.ReportComment);
            Include(x => x.RequisitionComments);
            Include(x => x.OrderEntryAlert);
            Include(x => x.BillingPriorAuthorization);
            IncludeForeignProperty<Employee>(
                x => x.CollectedBy,
                employee => employee.LastName + ", " + employee.FirstName);
            IncludeForeignProperty<Employer>(
                x => x.Employer,
                employer => employer.Code + ", " + employer.ShortName);
            IncludeForeignProperty<Attorney>(
                x => x.Attorney,
                employee => employee.LastName + ", " + employee.FirstName);
            Include(x => x.ExternalCollectedBy);
            Include(x => x.InjuryDate);
            // An explicit label is passed here in place of the property name.
            Include(x => x.RelatedToAuto, propertyNameValue: "Injury related to Auto");
            Include(x => x.RelatedToEmployment, propertyNameValue: "Injury related to Employment");
            Include(x => x.LifeStages);
            Include(x => x.AdditionalCopies);
        }

        /// <summary>
        /// Life-stage links are recorded under "Life Stages", with each stage shown as its Code and
        /// Name.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(Order order, BillingLifeStage lifeStage, string action)> associations)
        {
            // The batch is materialised once so that the order id lookup and the loop read the
            // same items.
            var arr = associations.ToList();

            // All changes in the batch go into this one entry, which is keyed by the order on the
            // first tuple and marked as an Update.
            var auditEntry = new OrderAuditEntry
            {
                OrderId = arr.FirstOrDefault().order.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Audit,
                Type = ActionType.Update,
                Active = true
            };
            foreach (var (_, entity, action) in arr)
            {
                // An action of exactly "Insert" becomes Added, and any other action string becomes
                // Deleted.
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Deleted,
                    PropertyName = "Life Stages",
                    Value = entity.Code + " - " + entity.Name,
                    LastModifiedDate = System.DateTime.UtcNow,
                    CreatedDate = System.DateTime.UtcNow
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Routes a batch of untyped association records to the matching typed overload.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
        {
            var associationList = associations.ToList();

            // With no associations there is nothing to record, so no audit entry is produced.
            if (!associationList.Any())
                return Enumerable.Empty<AuditEntry>();
            // The type test reads only the first association, and Records[0] and Records[1] are
            // taken as the two ends of the link.
            var records = associationList.First().Records;
            var e1 = records[0].Entity;
            var e2 = records[1].Entity;

            // Order must be the first record; a batch with the order in the second position falls
            // through and produces no entries.
            if (e1 is Order)
            {
                if (e2 is CollectionSite)
                {
                    // The tuple type built by Select chooses the overload at compile time; here it
                    // is the CollectionSite version.
                    return CreateAssociationChanges(
                        associationList.Select(x => (x.Records[0].Entity as Order,
                            x.Records[1].Entity as CollectionSite, x.Action)));
                }

                if (e2 is Physician)
                {
                    return CreateAssociationChanges(
                        associationList.Select(x => (x.Records[0].Entity as Order,
                            x.Records[1].Entity as Physician, x.Action)));
                }

                if (e2 is BillingLifeStage)
                {
                    return CreateAssociationChanges(
                        associationList.Select(x => (x.Records[0].Entity as Order,
                            x.Records[1].Entity as BillingLifeStage, x.Action)));
                }
            }

            // A link from an order to any other entity type is not audited.
            return Enumerable.Empty<AuditEntry>();
        }

        /// <summary>
        /// Collection-site links are recorded under "Collection Sites"; for example, an Insert of
        /// Code "S2", Name "Blood" adds an Added change with the value "S2 - Blood".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(
            IEnumerable<(Order order, CollectionSite site, string action)> associations)
        {
            var arr = associations.ToList();

            var auditEntry = new OrderAuditEntry
            {
                OrderId = arr.FirstOrDefault().order.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Audit,
                Type = ActionType.Update,
                Active = true
            };
            foreach (var (_, entity, action) in arr)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Deleted,
                    PropertyName = "Collection Sites",
                    Value = entity.Code + " - " + entity.Name,
                    LastModifiedDate = System.DateTime.UtcNow,
                    CreatedDate = System.DateTime.UtcNow
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Physician changes use "Last, First" text, the same format as the PatientPrimaryPhysician
        /// selector, so the trail names a physician the same way in both places.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(
            IEnumerable<(Order order, Physician physician, string action)> associations)
        {
            var arr = associations.ToList();

            var auditEntry = new OrderAuditEntry
            {
                OrderId = arr.FirstOrDefault().order.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Audit,
                Type = ActionType.Update,
                Active = true
            };
            foreach (var (_, entity, action) in arr)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Deleted,
                    PropertyName = "Physicians",
                    Value = entity.LastName + ", " + entity.FirstName,
                    LastModifiedDate = System.DateTime.UtcNow,
                    CreatedDate = System.DateTime.UtcNow
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Called with the entry by ref so the map can fill fields that are specific to orders.
        /// </summary>
        protected override void UpdateAuditEntry(Order entity, ref OrderAuditEntry auditEntry)
        {
            // A null entity leaves the entry unchanged, including any OrderId it already holds.
            if (entity == null) return;
            auditEntry.OrderId = entity.Id;
        }
    }
}
