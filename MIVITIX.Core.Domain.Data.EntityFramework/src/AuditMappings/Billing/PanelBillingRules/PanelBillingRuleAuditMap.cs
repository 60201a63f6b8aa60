/*
 * Records audit history for panel billing rules. The constructor registers which of the rule's own
 * properties go into its audit entries. The untyped CreateAssociationChanges handles changes to
 * the rule's links with tests, bill types, payers, clients or patients. It checks the first
 * association to find the linked type, projects every association into typed tuples and passes
 * them to the matching overload. Each overload builds one PanelBillingRuleAuditEntry for the whole
 * batch, with one change line per tuple. UpdateAuditEntry copies the rule's Id onto an entry.
 */
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.PanelBillingRules
{
    /// <summary>
    /// Each IAuditAssociation pairs the rule with one linked type. The untyped
    /// CreateAssociationChanges has one switch case and one typed overload per pair, so adding a
    /// pair here also needs a new case and a new overload.
    /// </summary>
    public class PanelBillingRuleAuditMap : AuditEntityMap<PanelBillingRule, PanelBillingRuleAuditEntry>,
        IAuditAssociation<PanelBillingRule, Test>,
        IAuditAssociation<PanelBillingRule, BillingBillType>,
        IAuditAssociation<PanelBillingRule, BillingPayer>,
        IAuditAssociation<PanelBillingRule, Client>,
        IAuditAssociation<PanelBillingRule, Patient>
    {
        /// <summary>
        /// Panel is registered through IncludeForeignProperty with its Name selected, unlike the
        /// scalar properties, which are passed directly to Include.
        /// </summary>
        public PanelBillingRuleAuditMap()
        {
            Include(x => x.Name);
            Include(x => x.BillToInsurance);
            Include(x => x.BillToClient);
            Include(x => x.BillToPatient);
            Include(x => x.EffectiveDate);
            Include(x => x.AllBillTypes);
            Include(x => x.AllPayers);
            Include(x => x.AllClients);
            Include(x => x.AllPatients);
            Include(x => x.AllTest);
            Include(x => x.Comments);
            IncludeForeignProperty(x => x.Panel, x => x.Name);
        }


        /// <summary>
        /// Routes a batch of association changes to the typed overload for its linked type. An
        /// empty batch, or a batch whose first record is not a PanelBillingRule, gives an empty
        /// sequence.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
        {
            // Makes the list once, because the input is read again by Any, First and the Select in
            // each case.
            var assocList = associations.ToList();
            if (!assocList.Any()) return Enumerable.Empty<AuditEntry>();

            // Only the first association picks the branch. Records[0] is taken as the rule and
            // Records[1] as the linked entity, and the same order is assumed for every item.
            var firstRecord = assocList.First().Records;
            var entity = firstRecord[0].Entity;
            var association = firstRecord[1].Entity;

            if (entity is PanelBillingRule prbRules)
            {
                switch (association)
                {
                    case Test _:
                        // Every item is cast with 'as', so an item whose linked entity is not a
                        // Test becomes null in its tuple rather than being filtered out.
                        return CreateAssociationChanges(assocList.Select(x => (
                            x.Records[0].Entity as PanelBillingRule,
                            x.Records[1].Entity as Test,
                            x.Action
                        )));
                    case BillingBillType _:
                        return CreateAssociationChanges(assocList.Select(x => (
                            x.Records[0].Entity as PanelBillingRule,
                            x.Records[1].Entity as BillingBillType,
                            x.Action
                        )));
                    case BillingPayer _:
                        return CreateAssociationChanges(assocList.Select(x => (
                            x.Records[0].Entity as PanelBillingRule,
                            x.Records[1].Entity as BillingPayer,
                            x.Action
                        )));
                    case Client _:
                        return CreateAssociationChanges(assocList.Select(x => (
                            x.Records[0].Entity as PanelBillingRule,
                            x.Records[1].Entity as Client,
                            x.Action
                        )));
                    case Patient _:
                        return CreateAssociationChanges(assocList.Select(x => (
                            x.Records[0].Entity as PanelBillingRule,
                            x.Records[1].Entity as Patient,
                            x.Action
                        )));
                    // Linked types not listed above fall through to the empty result at the end.
                    default:
                        break;
                }
            }

            return Enumerable.Empty<AuditEntry>();
        }

        /// <summary>
        /// Merges the whole batch into a single audit entry keyed by the first tuple's rule. For
        /// example, two inserted tests and one removed test give one entry with three changes. The
        /// batch must not be empty: FirstOrDefault then returns a default tuple, master is null,
        /// and reading master.Id throws a NullReferenceException.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(PanelBillingRule, Test, string)> associations)
        {
            var v = associations.ToList();
            var master = v.FirstOrDefault().Item1;

            var auditEntry = new PanelBillingRuleAuditEntry
            {
                PanelBillingRuleId = master.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Billing,
                Type = ActionType.Related,
                Active = true,
            };

            // The rule in each tuple is discarded; every change is filed under the first rule's
            // entry.
            foreach (var (_, association, action) in v)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Tests",
                    Value = $"{association.Code} - {association.Name}",
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                });
            }

            // Returns a one-element array even when the batch holds many changes.
            return new[] { auditEntry };
        }

        /// <summary>
        /// Works the same way as the Test overload, with the changes labelled "Bill Types" and
        /// shown as code and name.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(PanelBillingRule, BillingBillType, string)> associations)
        {
            var v = associations.ToList();
            var master = v.FirstOrDefault().Item1;

            var auditEntry = new PanelBillingRuleAuditEntry
            {
                PanelBillingRuleId = master.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Billing,
                Type = ActionType.Related,
                Active = true,
            };

            foreach (var (_, association, action) in v)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Bill Types",
                    Value = $"{association.Code} - {association.Name}",
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Works the same way as the Test overload, with the changes labelled "Payers".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(PanelBillingRule, BillingPayer, string)> associations)
        {
            var v = associations.ToList();
            var master = v.FirstOrDefault().Item1;

            var auditEntry = new PanelBillingRuleAuditEntry
            {
                PanelBillingRuleId = master.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Billing,
                Type = ActionType.Related,
                Active = true,
            };

            foreach (var (_, association, action) in v)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Payers",
                    Value = $"{association.Code} - {association.Name}",
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Works the same way as the Test overload, with the changes labelled "Clients".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(PanelBillingRule, Client, string)> associations)
        {
            var v = associations.ToList();
            var master = v.FirstOrDefault().Item1;

            var auditEntry = new PanelBillingRuleAuditEntry
            {
                PanelBillingRuleId = master.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Billing,
                Type = ActionType.Related,
                Active = true,
            };

            foreach (var (_, association, action) in v)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Clients",
                    Value = $"{association.Code} - {association.Name}",
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Works the same way as the Test overload, with the changes labelled "Patients". The
        /// displayed value differs from the other overloads.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(PanelBillingRule, Patient, string)> associations)
        {
            var v = associations.ToList();
            var master = v.FirstOrDefault().Item1;

            var auditEntry = new PanelBillingRuleAuditEntry
            {
                PanelBillingRuleId = master.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Billing,
                Type = ActionType.Related,
                Active = true,
            };

            foreach (var (_, association, action) in v)
            {
                auditEntry.Changes.Add(new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                    PropertyName = "Patients",
                    Value = $"{association.Code} - {association.LastName}, {association.FirstName}",
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                });
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Copies the rule's Id onto the entry through the ref parameter. A null entity leaves the
        /// entry unchanged.
        /// </summary>
        protected override void UpdateAuditEntry(PanelBillingRule entity, ref PanelBillingRuleAuditEntry auditEntry)
        {
            if (entity is null) return;
            auditEntry.PanelBillingRuleId = entity.Id;
        }
    }
}
