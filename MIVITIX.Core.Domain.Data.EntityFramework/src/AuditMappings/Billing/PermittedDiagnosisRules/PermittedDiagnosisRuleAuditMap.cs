/*
 * Builds audit records for permitted-diagnosis billing rules. The constructor lists which of the
 * rule's own fields are tracked, plus the CPT code through its Code. The untyped
 * CreateAssociationChanges looks at the first association's two records to pick one of three typed
 * overloads, for bill types, payers or clients. Each typed overload folds every row it gets into
 * one entry for the first row's rule, with one change per row. UpdateAuditEntry copies the rule's
 * Id onto the entry it is given unless the rule is null.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Diagnosis;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Billing.PermittedDiagnosisRules
{
    public class PermittedDiagnosisRuleAuditMap : AuditEntityMap<BillingPermittedDiagnosis, PermittedDiagnosisRuleAuditEntry>,
        IAuditAssociation<BillingPermittedDiagnosis, BillingBillType>,
        IAuditAssociation<BillingPermittedDiagnosis, BillingPayer>,
        IAuditAssociation<BillingPermittedDiagnosis, Client>
    {
        public PermittedDiagnosisRuleAuditMap()
        {
            
            // The start and end dates are tracked as separate year, month and day parts, each
            // included on its own.
            Include(x => x.Name);
            Include(x => x.Gender);
            Include(x => x.Comments);
            Include(x => x.AllBillTypes);
            Include(x => x.AllPayers);
            Include(x => x.AllClients);
            Include(x => x.InitYear);
            Include(x => x.InitMonth);
            Include(x => x.InitDay);
            Include(x => x.FinalYear);
            Include(x => x.FinalMonth);
            Include(x => x.FinalDay);
            
            // The CPT code is audited through its Code property.
            IncludeForeignProperty(x => x.CptCode, x => x.Code);
        }
        
        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<Audit.EntityFramework.AssociationEntry> associations)
        {
            // Materialized once so the later First and Select reuse the same rows.
            var variables = associations.ToList();

            if (!variables.Any()) return Enumerable.Empty<AuditEntry>();

            // The whole batch is sorted by the first row's types only; every row is then cast as
            // that same pair, and a row of another type becomes null through the `as` cast. The
            // rule must be Records[0] and the linked item Records[1], or nothing is produced.
            var first = variables.First();
            var firstType = first.Records[0].Entity;
            var secondType = first.Records[1].Entity;

            if (firstType is BillingPermittedDiagnosis)
            {
                if (secondType is BillingBillType)
                    return CreateAssociationChanges(variables.Select(x => (
                     permittedDiagnosis: x.Records[0].Entity as BillingPermittedDiagnosis,
                     billType: x.Records[1].Entity as BillingBillType,
                     action: x.Action)));
                else if (secondType is BillingPayer)
                    return CreateAssociationChanges(variables.Select(x => (
                     permittedDiagnosis: x.Records[0].Entity as BillingPermittedDiagnosis,
                     payer: x.Records[1].Entity as BillingPayer,
                     action: x.Action)));
                else if (secondType is Client)
                    return CreateAssociationChanges(variables.Select(x => (
                     permittedDiagnosis: x.Records[0].Entity as BillingPermittedDiagnosis,
                     client: x.Records[1].Entity as Client,
                     action: x.Action)));
            }

            // Reached when the first record is not a rule, or the second is none of the three
            // linked types.
            return Enumerable.Empty<AuditEntry>();
        }

        public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPermittedDiagnosis, BillingBillType, string)> associations)
       {
           var listAssociations = associations.ToList();

           // Only the first row's rule gives the Id, so all rows are taken to belong to one rule.
           // The dispatcher never passes an empty list; an empty one would yield a default tuple
           // whose null Item1 makes entity.Id throw.
           var entity = listAssociations.FirstOrDefault().Item1;
           // The entry is always typed Create whether rows add or remove links; each row's
           // direction is kept in its own ChangeEntry.
           var auditEntry = new PermittedDiagnosisRuleAuditEntry { PermittedDiagnosisId = entity.Id, Changes = new List<ChangeEntry>(), LogType = LogType.Billing, Type = ActionType.Create, Active = true };

           foreach (var a in listAssociations)
           {
               var billType = a.Item2;
               var typeAssociationChange = a.Item3;
               
               // Only the exact, case-sensitive action "Insert" maps to Insert; any other text,
               // such as "Delete", maps to Delete. A bill type with Code "A1" and Name "Main" is
               // stored as "A1 - Main".
               var change = new ChangeEntry
               {
                   Active = true,
                   ChangeType = typeAssociationChange == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                   PropertyName = "Bill Types",
                   Value = billType.Code + " - " + billType.Name,
                   LastModifiedDate = System.DateTime.UtcNow,
                   CreatedDate = System.DateTime.UtcNow
               };

               auditEntry.Changes.Add(change);
           }

           // One entry per call no matter how many rows: three rows give one entry holding three
           // changes.
           return new PermittedDiagnosisRuleAuditEntry[] { auditEntry };
       }
       
       /// <summary>
       /// Same steps as the bill-type overload, with changes labelled "Payers" and valued from the
       /// payer's Code and Name.
       /// </summary>
       public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPermittedDiagnosis, BillingPayer, string)> associations)
       {
           var listAssociations = associations.ToList();

           var entity = listAssociations.FirstOrDefault().Item1;
           var auditEntry = new PermittedDiagnosisRuleAuditEntry { PermittedDiagnosisId = entity.Id, Changes = new List<ChangeEntry>(), LogType = LogType.Billing, Type = ActionType.Create, Active = true };

           foreach (var a in listAssociations)
           {
               var payer = a.Item2;
               var typeAssociationChange = a.Item3;
               
               var change = new ChangeEntry
               {
                   Active = true,
                   ChangeType = typeAssociationChange == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                   PropertyName = "Payers",
                   Value = payer.Code + " - " + payer.Name,
                   LastModifiedDate = System.DateTime.UtcNow,
                   CreatedDate = System.DateTime.UtcNow
               };

               auditEntry.Changes.Add(change);
           }

           return new PermittedDiagnosisRuleAuditEntry[] { auditEntry };
       }
       
       /// <summary>
       /// Same steps again for clients, labelled "Clients" and valued from the client's Code and
       /// Name.
       /// </summary>
       public IEnumerable<AuditEntry> CreateAssociationChanges(IEnumerable<(BillingPermittedDiagnosis, Client, string)> associations)
       {
           var listAssociations = associations.ToList();

           var entity = listAssociations.FirstOrDefault().Item1;
           var auditEntry = new PermittedDiagnosisRuleAuditEntry { PermittedDiagnosisId = entity.Id, Changes = new List<ChangeEntry>(), LogType = LogType.Billing, Type = ActionType.Create, Active = true };

           foreach (var a in listAssociations)
           {
               var client = a.Item2;
               var typeAssociationChange = a.Item3;
               
               var change = new ChangeEntry
               {
                   Active = true,
                   ChangeType = typeAssociationChange == "Insert" ? ChangeType.Insert : ChangeType.Delete,
                   PropertyName = "Clients",
                   Value = client.Code + " - " + client.Name,
                   LastModifiedDate = System.DateTime.UtcNow,
                   CreatedDate = System.DateTime.UtcNow
               };

               auditEntry.Changes.Add(change);
           }

           return new PermittedDiagnosisRuleAuditEntry[] { auditEntry };
       }
        
        /// <summary>
        /// A null rule leaves the entry untouched. Otherwise only PermittedDiagnosisId is set, and
        /// the entry object itself is not replaced.
        /// </summary>
        protected override void UpdateAuditEntry(BillingPermittedDiagnosis entity, ref PermittedDiagnosisRuleAuditEntry auditEntry)
        {
            if (entity == default(BillingPermittedDiagnosis))
            {
                return;
            }

            auditEntry.PermittedDiagnosisId = entity.Id;

        }
    }
}
