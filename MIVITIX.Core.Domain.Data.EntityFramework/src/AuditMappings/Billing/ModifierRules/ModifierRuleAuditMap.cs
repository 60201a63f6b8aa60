/*
 * Builds audit records for billing modifier rules. The constructor names the rule properties and
 * related-entity members handed to the base audit map. A set of CreateAssociationChanges overloads
 * turns batches of link changes between a rule and other entities into change logs. The untyped
 * overload inspects the first association's two records, picks the linked type, and projects the
 * whole batch into typed tuples for the matching overload. Each typed overload folds its batch
 * into one ModifierRuleAuditEntry marked as an update, with one ChangeEntry per link.
 * UpdateAuditEntry fills in the rule Id on entries built for the rule itself.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.ModifierRules
{
    using Audit.EntityFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using MIVITIX.Core.Domain.Data.Entities.Audit;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
    using MIVITIX.Core.Shared.Enums;
    using MIVITIX.Core.Domain.Data.Entities.Billing;
    using ModifierRules = MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
    using MIVITIX.Core.Shared.Enums.MasterFiles;
    using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sensitivities;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
    using MIVITIX.Core.Domain.Data.Entities.Billing.AdditionalFees;
    using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Procedures;
    using MIVITIX.Core.Domain.Data.Entities.Billing.TravelFees;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;

    /// <summary>
    /// Each IAuditAssociation names one entity type the rule can link to, and each has a typed
    /// CreateAssociationChanges overload below that converts its batches. The untyped overload
    /// sends a batch to one of them by the runtime type of the linked entity. A new link type
    /// therefore needs three things: the interface, a typed overload, and a matching branch in the
    /// untyped overload.
    /// </summary>
    public class ModifierRuleAuditMap : AuditEntityMap<ModifierRules.BillingModifierRule, ModifierRuleAuditEntry>,
        IAuditAssociation<ModifierRules.BillingModifierRule, BillingBillType>,
        IAuditAssociation<ModifierRules.BillingModifierRule, BillingPayer>,
        IAuditAssociation<ModifierRules.BillingModifierRule, Client>,
        IAuditAssociation<ModifierRules.BillingModifierRule, Patient>,
        IAuditAssociation<ModifierRules.BillingModifierRule, BillingModifier>,
        IAuditAssociation<ModifierRules.BillingModifierRule, Test>,
        IAuditAssociation<ModifierRules.BillingModifierRule, BillingAditionalFee>,
        IAuditAssociation<ModifierRules.BillingModifierRule, Procedure>,
        IAuditAssociation<ModifierRules.BillingModifierRule, BillingTravelFee>,
        IAuditAssociation<ModifierRules.BillingModifierRule, Organism>,
        IAuditAssociation<ModifierRules.BillingModifierRule, BillingSensitivity>
    {
        public ModifierRuleAuditMap()
        {
            // Each Include passes the base map a selector for one property of the rule. Properties
            // not named here are never passed, so a new rule column needs its own Include line to
            // reach the base map's list.
            this.Include(x => x.Name);

            this.Include(x => x.BillToInsurance);
            this.Include(x => x.BillToClient);
            this.Include(x => x.BillToPatient);

            // The All* flags are included as plain values like the other properties. Additions and
            // removals of individual bill types, payers, clients and patients linked to the rule
            // reach this class as association batches instead.
            this.Include(x => x.AllBillTypes);
            this.Include(x => x.AllPayers);
            this.Include(x => x.AllClients);
            this.Include(x => x.AllPatients);

            this.Include(x => x.Charge);

            this.Include(x => x.EffectiveDate);
            this.Include(x => x.AmountDays);
            this.Include(x => x.Comments);

            //foreign keys
            this.IncludeForeignProperty(x => x.Test, x => x.Code);
            // IncludeForeignProperty pairs a navigation property of the rule with a member of the
            // related entity, chosen by the second selector. These lookups all use Code.
            this.IncludeForeignProperty(x => x.AdditionalFee, x => x.Code);
            this.IncludeForeignProperty(x => x.Procedure, x => x.Code);
            this.IncludeForeignProperty(x => x.TravelFee, x => x.Code);
            this.IncludeForeignProperty(x => x.Organism, x => x.Code);
            this.IncludeForeignProperty(x => x.Sensitivity, x => x.Code);
            // BillingRule is the only navigation here paired with Name instead of Code.
            this.IncludeForeignProperty(x => x.BillingRule, x => x.Name);
        }

        /* Generic */
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
        {
            // The batch is listed once because it is read several times: by Any, by First, and
            // again by the chosen branch's projection. An empty batch returns no entries before
            // any record is indexed.
            var associationList = associations.ToList();
            if (!associationList.Any())
                return Enumerable.Empty<AuditEntry>();

            // Only the first association is inspected. Its Records array must hold at least two
            // records, with the rule expected at index 0 and the linked entity at index 1. The
            // type found here picks the overload for the whole batch, and every later entry is
            // cast with as to that same type.
            AssociationEntryRecord[] assocrecords = associationList.First().Records;
            Object entity1 = assocrecords[0].Entity;
            Object entity2 = assocrecords[1].Entity;

            // If index 0 does not hold a BillingModifierRule, nothing is produced, even if the
            // rule sits at index 1.
            if (entity1 is ModifierRules.BillingModifierRule)
            {
                if (entity2 is BillingBillType)
                {
                    // Each branch projects every association into a (rule, linked entity, action)
                    // tuple. The tuple's static type chooses the typed overload at compile time,
                    // so a branch's cast and its target overload must name the same class.
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as BillingBillType,     x.Action)));
                }
                if (entity2 is BillingPayer)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as BillingPayer,       x.Action)));
                }
                if (entity2 is Client)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as Client,             x.Action)));
                }
                if (entity2 is Patient)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as Patient,             x.Action)));
                }
                if (entity2 is BillingModifier)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as BillingModifier,       x.Action)));
                }
                if (entity2 is Test)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as Test,                  x.Action)));
                }
                if (entity2 is BillingAditionalFee)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as BillingAditionalFee,   x.Action)));
                }
                if (entity2 is Procedure)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as Procedure,            x.Action)));
                }
                if (entity2 is BillingTravelFee)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as BillingTravelFee,     x.Action)));
                }
                if (entity2 is Organism)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as Organism,            x.Action)));
                }
                if (entity2 is BillingSensitivity)
                {
                    return this.CreateAssociationChanges(associationList.Select(x => (x.Records[0].Entity as ModifierRules.BillingModifierRule, x.Records[1].Entity as BillingSensitivity,    x.Action)));
                }
            }

            // Reached when the first entity is not a rule, or the second matches none of the
            // listed types. The batch then yields no audit entries and no exception.
            return Enumerable.Empty<AuditEntry>();
        }
        /* Specific */
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, BillingAditionalFee, String)> associations)
        {
            // The batch is listed once, and its first tuple supplies the rule. It must not be
            // empty, because that rule's Id is read directly; the untyped overload guarantees this
            // by returning early on empty input.
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            // Every change in the batch is filed under the first tuple's rule Id, so a batch is
            // expected to concern a single rule.
            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            // The header values are fixed: OnChange and Updated. Link changes made here are
            // therefore logged as an update to the rule, never as its creation or deletion, and
            // Changes starts empty so the loop fills it.
            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            // The loop makes one ChangeEntry per tuple. For example, two inserts and one delete
            // give a single entry holding three changes: two Added and one Removed.
            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                // ChangeType compares action to "Insert" with ordinal, case-sensitive equality.
                // Any other text, including other casing or null, gives Removed. Value joins code
                // and name with " - ", so Code "AF1" and Name "Late fee" give "AF1 - Late fee".
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Additional Fees",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            // Exactly one audit entry comes back per batch, however many links changed.
            return new[] { auditEntry };
        }
        /// <summary>
        /// Same steps as the additional-fee overload, for bill type links, labelled "Bill Types".
        /// Value is Code and Name joined by " - ".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, BillingBillType, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                // The two timestamps come from separate DateTime.UtcNow reads, so they can differ
                // by a few ticks. Both are in UTC.
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Bill Types",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Modifier links are labelled "Modifiers". Value format, Added/Removed mapping and the
        /// single returned entry match the overloads above.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, BillingModifier, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                // The label string is what readers of the log see as the changed property, so
                // renaming it changes how these changes are grouped.
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Modifiers",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Payer links are labelled "Payers". The rule Id still comes from the first tuple only.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, BillingPayer, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Payers",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Sensitivity links use the singular label "Sensitivity", while the other overloads use
        /// plural labels. Anything that filters changes by PropertyName must use this exact text.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, BillingSensitivity, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Sensitivity",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Travel fee links are labelled "Travel Fees". Every entry is active and typed as an
        /// update, as in the other overloads.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, BillingTravelFee, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Travel Fees",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Client links are labelled "Clients". Value is the client's Code and Name joined by " -
        /// ".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, Client, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Clients",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Organism links are labelled "Organisms". They are converted the same way as the other
        /// Code/Name lookups.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, Organism, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Organisms",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Patient links are the only ones whose value is not Code and Name. They use Code, then
        /// LastName and FirstName separated by a comma.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, Patient, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                // Value reads Code, " - ", LastName, ", ", FirstName, so Code "P7", LastName "X"
                // and FirstName "Y" give "P7 - X, Y".
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Patients",
                    Value = parameterValue.Code + " - " + parameterValue.LastName + ", " + parameterValue.FirstName,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Procedure links are labelled "Procedures". As elsewhere, a non-"Insert" action is logged
        /// as Removed.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, Procedure, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Procedures",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }
        /// <summary>
        /// Test links are labelled "Tests". This overload is reached through the Test branch of the
        /// untyped overload.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(ModifierRules.BillingModifierRule, Test, String)> associations)
        {
            var associationList = associations.ToList();
            var mainParamGrouping = associationList.FirstOrDefault().Item1;

            var auditEntry = new ModifierRuleAuditEntry { ModifierRuleId = mainParamGrouping.Id };

            auditEntry.Changes = new List<ChangeEntry>();
            auditEntry.LogType = LogType.OnChange;
            auditEntry.Type = ActionType.Updated;
            auditEntry.Active = true;

            foreach (var (mainParam, parameterValue, action) in associationList)
            {
                var change = new ChangeEntry
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Added : ChangeType.Removed,
                    PropertyName = "Tests",
                    Value = parameterValue.Code + " - " + parameterValue.Name,

                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };

                auditEntry.Changes.Add(change);
            }

            return new[] { auditEntry };
        }

        /// <summary>
        /// Override of the base map's step for the rule's own audit entries. A null entity leaves
        /// the entry unchanged. Otherwise the rule's Id is copied onto ModifierRuleId, the same
        /// field the association overloads set from the first tuple. The ref parameter would allow
        /// replacing the entry, but only its property is set here.
        /// </summary>
        protected override void UpdateAuditEntry(ModifierRules.BillingModifierRule entity, ref ModifierRuleAuditEntry auditEntry)
        {
            if (entity == null) return;
            auditEntry.ModifierRuleId = entity.Id;
        }
    }
}
