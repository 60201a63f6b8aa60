 /*
  * Adds five audit tables for billing rules, one per rule kind, each linking an audit entry to the
  * rule it records. In every table the Id column is both the primary key and a foreign key to
  * dbo.AuditEntries, so each row extends exactly one shared audit entry. A second column points at
  * the audited rule with cascade delete, so deleting a rule removes its audit rows. Down undoes Up
  * in reverse: foreign keys first, then indexes, then tables.
  */
 namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddedBillingRulesAudit : DbMigration
    {
        /// <summary>
        /// Each CreateTable chains one PrimaryKey, two ForeignKey and two Index calls. The
        /// anonymous type in the column lambda supplies the names that each later t =&gt; t.X
        /// refers to, so renaming a column means renaming it in every chained call.
        /// </summary>
        public override void Up()
        {
            // Both columns are non-nullable, so a panel rule audit row cannot exist without both
            // its audit entry and its panel billing rule.
            CreateTable(
                "dbo.PanelBillingRulesAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PanelBillingRuleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.PanelBillingRules", t => t.PanelBillingRuleId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.PanelBillingRuleId);
            
            // This table has the same shape, but the column is ModifierRuleId while the referenced
            // table is dbo.BillingModifierRules.
            CreateTable(
                "dbo.ModifierRulesAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        ModifierRuleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.BillingModifierRules", t => t.ModifierRuleId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.ModifierRuleId);
            
            // Here the column PermittedDiagnosisId refers to dbo.BillingPermittedDiagnosis.
            CreateTable(
                "dbo.PermittedDiagnosisRulesAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PermittedDiagnosisId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.BillingPermittedDiagnosis", t => t.PermittedDiagnosisId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.PermittedDiagnosisId);
            
            // The referenced table name dbo.BBillingRules also appears in Down's DropForeignKey,
            // and the two must match for the rollback to find the constraint.
            CreateTable(
                "dbo.BillingRulesAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        BillingRuleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.BBillingRules", t => t.BillingRuleId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.BillingRuleId);
            
            // The foreign key to AuditEntries has no cascadeDelete, so it defaults to no cascade;
            // an AuditEntries row still referenced from one of these tables cannot be deleted
            // first.
            CreateTable(
                "dbo.PriceRulesAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PriceRuleId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.BillingPriceRules", t => t.PriceRuleId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.PriceRuleId);
            
        }
        
        /// <summary>
        /// Down reverses Up so that a rollback leaves none of the five tables or their constraints
        /// behind.
        /// </summary>
        public override void Down()
        {
            // Constraints are removed before indexes and tables; each call names the table, the
            // column and the referenced table exactly as Up created them.
            DropForeignKey("dbo.PriceRulesAuditEntries", "PriceRuleId", "dbo.BillingPriceRules");
            DropForeignKey("dbo.PriceRulesAuditEntries", "Id", "dbo.AuditEntries");
            DropForeignKey("dbo.BillingRulesAuditEntries", "BillingRuleId", "dbo.BBillingRules");
            DropForeignKey("dbo.BillingRulesAuditEntries", "Id", "dbo.AuditEntries");
            DropForeignKey("dbo.PermittedDiagnosisRulesAuditEntries", "PermittedDiagnosisId", "dbo.BillingPermittedDiagnosis");
            DropForeignKey("dbo.PermittedDiagnosisRulesAuditEntries", "Id", "dbo.AuditEntries");
            DropForeignKey("dbo.ModifierRulesAuditEntries", "ModifierRuleId", "dbo.BillingModifierRules");
            DropForeignKey("dbo.ModifierRulesAuditEntries", "Id", "dbo.AuditEntries");
            DropForeignKey("dbo.PanelBillingRulesAuditEntries", "PanelBillingRuleId", "dbo.PanelBillingRules");
            DropForeignKey("dbo.PanelBillingRulesAuditEntries", "Id", "dbo.AuditEntries");
            // EF derives each index name from its table and column list, so these arrays must list
            // the same columns as Up's Index calls.
            DropIndex("dbo.PriceRulesAuditEntries", new[] { "PriceRuleId" });
            DropIndex("dbo.PriceRulesAuditEntries", new[] { "Id" });
            DropIndex("dbo.BillingRulesAuditEntries", new[] { "BillingRuleId" });
            DropIndex("dbo.BillingRulesAuditEntries", new[] { "Id" });
            DropIndex("dbo.PermittedDiagnosisRulesAuditEntries", new[] { "PermittedDiagnosisId" });
            DropIndex("dbo.PermittedDiagnosisRulesAuditEntries", new[] { "Id" });
            DropIndex("dbo.ModifierRulesAuditEntries", new[] { "ModifierRuleId" });
            DropIndex("dbo.ModifierRulesAuditEntries", new[] { "Id" });
            DropIndex("dbo.PanelBillingRulesAuditEntries", new[] { "PanelBillingRuleId" });
            DropIndex("dbo.PanelBillingRulesAuditEntries", new[] { "Id" });
            // By this point no constraint ties these tables to each other or to other tables, so
            // they can be dropped in any order.
            DropTable("dbo.PriceRulesAuditEntries");
            DropTable("dbo.BillingRulesAuditEntries");
            DropTable("dbo.PermittedDiagnosisRulesAuditEntries");
            DropTable("dbo.ModifierRulesAuditEntries");
            DropTable("dbo.PanelBillingRulesAuditEntries");
        }
    }
}
