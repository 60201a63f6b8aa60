/*
 * Defines which changes to a billing price rule are written to its audit trail, including its
 * many-to-many links to bill types, payers, clients and patients. The constructor lists the rule's
 * scalar fields and foreign references to track. The untyped CreateAssociationChanges looks at the
 * first association's two records to find which kind of entity is linked. It then turns every
 * association into a typed tuple and passes them to the matching overload. Each overload folds all
 * the links into one update entry for the rule, with one addition or removal per link.
 * UpdateAuditEntry sets the rule id on entries built for the rule itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Audit.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.MasterFiles;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.PriceRules
{
    public class PriceRuleAuditMap : AuditEntityMap<BillingPriceRule, PriceRuleAuditEntry>, 
        IAuditAssociation<BillingPriceRule, BillingBillType>, 
        IAuditAssociation<BillingPriceRule, BillingPayer>, 
        IAuditAssociation<BillingPriceRule, Client>,
        IAuditAssociation<BillingPriceRule, Patient>
    {
        public PriceRuleAuditMap()
        {
            Include(x => x.Name);
            Include(x => x.BillToInsurance);
            Include(x => x.BillToClient);
            Include(x => x.BillToPatient);
            Include(x => x.EffectiveDate);
            Include(x => x.Charge);
            Include(x => x.AllBillTypes);
            Include(x => x.AllPayers);
            Include(x => x.AllClients);
            Include(x => x.AllPatients);
            Include(x => x.Comments);
            
            // These references are tracked as foreign properties, unlike the plain values listed
            // above.
            IncludeForeignProperty(x => x.Test);
            IncludeForeignProperty(x => x.AdditionalFee);
            IncludeForeignProperty(x => x.Procedure);
            IncludeForeignProperty(x => x.TravelFee);
            IncludeForeignProperty(x => x.Organism);
            IncludeForeignProperty(x => x.Sensitivity);
        }
        
        /// <summary>
        /// Only the first association's types are checked, so a batch is expected to share one pair
        /// of entity types. Empty input, a first record that is not a price rule, or any other
        /// second type gives no entries.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<AssociationEntry> associations)
        {
            var associationsList = associations.ToList();

            if (!associationsList.Any())
            {
                return Enumerable.Empty<AuditEntry>();
            }
            
            // Records is read by position: index 0 must be the price rule and index 1 the linked
            // entity, so at least two records are needed.
            var association = associationsList.First().Records;

            var entity1Type = association.First().Entity;
            var entity2Type = association.ElementAt(1).Entity;

            // Links listed with the other entity first are not matched here and fall through to
            // the empty result.
            if (entity1Type is BillingPriceRule)
            {
                switch (entity2Type)
                {
                    case BillingBillType _:
                        return this.CreateAssociationChanges(associationsList.Select(x => (x.Records.First().Entity as BillingPriceRule, x.Records[1].Entity as BillingBillType, x.Action)));
                    case BillingPayer _:
                        return this.CreateAssociationChanges(associationsList.Select(x => (x.Records.First().Entity as BillingPriceRule, x.Records[1].Entity as BillingPayer, x.Action)));
                    case Client _:
                        return this.CreateAssociationChanges(associationsList.Select(x => (x.Records.First().Entity as BillingPriceRule, x.Records[1].Entity as Client, x.Action)));
                    case Patient _:
                        return this.CreateAssociationChanges(associationsList.Select(x => (x.Records.First().Entity as BillingPriceRule, x.Records[1].Entity as Patient, x.Action)));
                }
            }

            return Enumerable.Empty<AuditEntry>();
        }

        /// <summary>
        /// Every tuple goes into one entry, keyed by the rule in the first tuple. Callers must pass
        /// at least one tuple; the dispatcher above only calls after its non-empty check.
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPriceRule, BillingBillType, string)> associations)
        {
            var associationList = associations.ToList();

            var entity = associationList.FirstOrDefault().Item1;

            // Logged as an Entity update rather than a relationship entry, so link changes show
            // among the rule's own changes.
            var newEntry = new PriceRuleAuditEntry()
            {
                PriceRuleId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Entity,
                Type = ActionType.Update,
                Active = true
            };

            foreach (var (_, billType, action) in associationList)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Addition : ChangeType.Removal,
                    PropertyName = "Bill Types",
                    Value = billType.Code + " - " + billType.Name,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                };
                newEntry.Changes.Add(changeEntry);
            }

            return new[] { newEntry };
        }
        
        /// <summary>
        /// Same shape as the bill type overload, recorded under "Payers" as "Code - Name".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPriceRule, BillingPayer, string)> associations)
        {
            var associationList = associations.ToList();

            var entity = associationList.FirstOrDefault().Item1;

            var newEntry = new PriceRuleAuditEntry()
            {
                PriceRuleId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Entity,
                Type = ActionType.Update,
                Active = true
            };

            foreach (var (_, payer, action) in associationList)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Addition : ChangeType.Removal,
                    PropertyName = "Payers",
                    Value = payer.Code + " - " + payer.Name,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                };
                newEntry.Changes.Add(changeEntry);
            }

            return new[] { newEntry };
        }
        
        /// <summary>
        /// Same shape again, recorded under "Clients" as "Code - Name".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPriceRule, Client, string)> associations)
        {
            var associationList = associations.ToList();

            var entity = associationList.FirstOrDefault().Item1;

            var newEntry = new PriceRuleAuditEntry()
            {
                PriceRuleId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Entity,
                Type = ActionType.Update,
                Active = true
            };

            foreach (var (_, client, action) in associationList)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Addition : ChangeType.Removal,
                    PropertyName = "Clients",
                    Value = client.Code + " - " + client.Name,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow,
                };
                newEntry.Changes.Add(changeEntry);
            }

            return new[] { newEntry };
        }
        
        /// <summary>
        /// Patients are recorded under "Patients" and formatted as "Code - LastName, FirstName",
        /// not "Code - Name".
        /// </summary>
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPriceRule, Patient, string)> associations)
        {
            var associationList = associations.ToList();

            var entity = associationList.FirstOrDefault().Item1;

            var newEntry = new PriceRuleAuditEntry()
            {
                PriceRuleId = entity.Id,
                Changes = new List<ChangeEntry>(),
                LogType = LogType.Entity,
                Type = ActionType.Update,
                Active = true
            };

            foreach (var (_, patient, action) in associationList)
            {
                var changeEntry = new ChangeEntry()
                {
                    Active = true,
                    ChangeType = action == "Insert" ? ChangeType.Addition : ChangeType.Removal,
                    PropertyName = "Patients",
                    Value = patient.Code + " - " + patient.LastName + ", " + patient.FirstName,
                    LastModifiedDate = DateTime.UtcNow,
                    CreatedDate = DateTime.UtcNow
                };
                newEntry.Changes.Add(changeEntry);
            }

            return new[] { newEntry };
        }
        
        /// <summary>
        /// A null entity leaves the entry unchanged. Otherwise the rule id is copied in, so entries
        /// stay tied to the rule once it has its id.
        /// </summary>
        protected override void UpdateAuditEntry(BillingPriceRule entity, ref PriceRuleAuditEntry auditEntry)
        {
            if (entity == null)
            {
                return;
            }

            auditEntry.PriceRuleId = entity.Id;
        }
    }
}
