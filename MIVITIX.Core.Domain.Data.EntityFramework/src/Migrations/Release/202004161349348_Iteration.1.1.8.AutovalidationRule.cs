/*
 * Reshapes the autovalidation rule schema: Up moves type-specific settings off the single
 * AutovalidationRules table into three subtype tables (microbiology, toxicology, standard) that
 * share the base row's Id. It also swaps the join tables that linked a rule to clinical ranges and
 * microbiology matches for join tables keyed on those subtypes. Down rebuilds the earlier shape in
 * the reverse order. Each method drops foreign keys before the tables or columns they touch and
 * adds them only once both ends exist. Neither direction copies row data between the old and new
 * structures.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AutovalidationRule : DbMigration
    {
        /// <summary>
        /// Runs in four phases. It first drops constraints and indexes on the tables that go away,
        /// then creates the new link and subtype tables. Next it reshapes AutovalidationRules, and
        /// last it drops the old tables. Rows in the dropped columns and tables are not carried
        /// into the new tables by anything in this method.
        /// </summary>
        public override void Up()
        {
            // All twelve foreign keys on the six link tables that are dropped at the end are
            // removed first. Otherwise DropTable on those tables, and on
            // dbo.AutovalidationRuleMicrobiologyMatches (which another link table references),
            // would be refused while the constraints still exist.
            DropForeignKey("dbo.AutovalidationRuleClinicalRangeAlphas", "AutovalidationRule_Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleClinicalRangeAlphas", "ClinicalRangeAlpha_Id", "dbo.ClinicalRangeAlphas");
            DropForeignKey("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", "AutovalidationRule_Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", "ClinicalRangeAlphaMicro_Id", "dbo.ClinicalRangeAlphaMicroes");
            DropForeignKey("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", "AutovalidationRule_Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", "M2MFindingMicrobiologyAutovalidationRule_Id", "dbo.M2MFindingMicrobiologyAutovalidationRule");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyMatches", "CultureQuantityId", "dbo.CultureQuantities");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyMatches", "OrganismId", "dbo.Organism");
            DropForeignKey("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", "AutovalidationRule_Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", "AutovalidationRuleMicrobiologyMatches_Id", "dbo.AutovalidationRuleMicrobiologyMatches");
            DropForeignKey("dbo.AutovalidationRuleClinicalRangeSpecificCuts", "AutovalidationRule_Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id", "dbo.ClinicalRangeSpecificCuts");
            // Clears the indexes on the foreign-key columns of the tables about to be dropped,
            // mirroring the constraint removal above. Down recreates exactly these indexes by
            // column name.
            DropIndex("dbo.AutovalidationRuleMicrobiologyMatches", new[] { "OrganismId" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyMatches", new[] { "CultureQuantityId" });
            DropIndex("dbo.AutovalidationRuleClinicalRangeAlphas", new[] { "AutovalidationRule_Id" });
            DropIndex("dbo.AutovalidationRuleClinicalRangeAlphas", new[] { "ClinicalRangeAlpha_Id" });
            DropIndex("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", new[] { "AutovalidationRule_Id" });
            DropIndex("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", new[] { "ClinicalRangeAlphaMicro_Id" });
            DropIndex("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", new[] { "AutovalidationRule_Id" });
            DropIndex("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", new[] { "M2MFindingMicrobiologyAutovalidationRule_Id" });
            DropIndex("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", new[] { "AutovalidationRule_Id" });
            DropIndex("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", new[] { "AutovalidationRuleMicrobiologyMatches_Id" });
            DropIndex("dbo.AutovalidationRuleClinicalRangeSpecificCuts", new[] { "AutovalidationRule_Id" });
            DropIndex("dbo.AutovalidationRuleClinicalRangeSpecificCuts", new[] { "ClinicalRangeSpecificCut_Id" });
            // Links each microbiology rule to many ClinicalRangeAlphaMicroes rows. The composite
            // primary key allows each pair only once, and cascadeDelete on both keys means
            // deleting either the rule subtype row or the range removes the link rows. The same
            // pattern holds for the four link tables that follow.
            CreateTable(
                "dbo.AutovalidationRuleMicrobiologyClinicalRangeAlphaMicroes",
                c => new
                    {
                        AutovalidationRuleMicrobiology_Id = c.Int(nullable: false),
                        ClinicalRangeAlphaMicro_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRuleMicrobiology_Id, t.ClinicalRangeAlphaMicro_Id })
                .ForeignKey("dbo.AutovalidationRuleMicrobiology", t => t.AutovalidationRuleMicrobiology_Id, cascadeDelete: true)
                .ForeignKey("dbo.ClinicalRangeAlphaMicroes", t => t.ClinicalRangeAlphaMicro_Id, cascadeDelete: true)
                .Index(t => t.AutovalidationRuleMicrobiology_Id)
                .Index(t => t.ClinicalRangeAlphaMicro_Id);
            
            // Replaces the single optional CultureQuantityId that each old microbiology match row
            // held with a many-to-many set of culture quantities per microbiology rule.
            CreateTable(
                "dbo.AutovalidationRuleMicrobiologyCultureQuantities",
                c => new
                    {
                        AutovalidationRuleMicrobiology_Id = c.Int(nullable: false),
                        CultureQuantity_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRuleMicrobiology_Id, t.CultureQuantity_Id })
                .ForeignKey("dbo.AutovalidationRuleMicrobiology", t => t.AutovalidationRuleMicrobiology_Id, cascadeDelete: true)
                .ForeignKey("dbo.CultureQuantities", t => t.CultureQuantity_Id, cascadeDelete: true)
                .Index(t => t.AutovalidationRuleMicrobiology_Id)
                .Index(t => t.CultureQuantity_Id);
            
            // Replaces the required OrganismId of the old match rows with a set of organisms per
            // microbiology rule, again with one row per distinct pair.
            CreateTable(
                "dbo.AutovalidationRuleMicrobiologyOrganism",
                c => new
                    {
                        AutovalidationRuleMicrobiology_Id = c.Int(nullable: false),
                        Organism_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRuleMicrobiology_Id, t.Organism_Id })
                .ForeignKey("dbo.AutovalidationRuleMicrobiology", t => t.AutovalidationRuleMicrobiology_Id, cascadeDelete: true)
                .ForeignKey("dbo.Organism", t => t.Organism_Id, cascadeDelete: true)
                .Index(t => t.AutovalidationRuleMicrobiology_Id)
                .Index(t => t.Organism_Id);
            
            // Ties toxicology rules to ClinicalRangeSpecificCuts, taking over from the dropped
            // link table that joined these cuts to the base rule.
            CreateTable(
                "dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts",
                c => new
                    {
                        AutovalidationRuleToxicology_Id = c.Int(nullable: false),
                        ClinicalRangeSpecificCut_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRuleToxicology_Id, t.ClinicalRangeSpecificCut_Id })
                .ForeignKey("dbo.AutovalidationRuleToxicology", t => t.AutovalidationRuleToxicology_Id, cascadeDelete: true)
                .ForeignKey("dbo.ClinicalRangeSpecificCuts", t => t.ClinicalRangeSpecificCut_Id, cascadeDelete: true)
                .Index(t => t.AutovalidationRuleToxicology_Id)
                .Index(t => t.ClinicalRangeSpecificCut_Id);
            
            // Ties standard rules to ClinicalRangeAlphas, taking over from the dropped link table
            // that joined these ranges to the base rule.
            CreateTable(
                "dbo.AutovalidationRuleStandardClinicalRangeAlphas",
                c => new
                    {
                        AutovalidationRuleStandard_Id = c.Int(nullable: false),
                        ClinicalRangeAlpha_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRuleStandard_Id, t.ClinicalRangeAlpha_Id })
                .ForeignKey("dbo.AutovalidationRuleStandard", t => t.AutovalidationRuleStandard_Id, cascadeDelete: true)
                .ForeignKey("dbo.ClinicalRangeAlphas", t => t.ClinicalRangeAlpha_Id, cascadeDelete: true)
                .Index(t => t.AutovalidationRuleStandard_Id)
                .Index(t => t.ClinicalRangeAlpha_Id);
            
            // A subtype table: Id is not an identity column but both the primary key and a foreign
            // key to AutovalidationRules.Id. A microbiology row therefore reuses its base rule's
            // Id, and a base row can have at most one row here. With no cascadeDelete, the base
            // row cannot be deleted while this row exists. AgeFilter and ReasonFilter carry over
            // the flag names of the old match table.
            CreateTable(
                "dbo.AutovalidationRuleMicrobiology",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        AgeFilter = c.Boolean(nullable: false),
                        ReasonFilter = c.Boolean(nullable: false),
                        GramStainFilter = c.Boolean(nullable: false),
                        AfbFilter = c.Boolean(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutovalidationRules", t => t.Id)
                .Index(t => t.Id);
            
            // The same shared-key subtype pattern for toxicology. SpecimenConcentrationFilter and
            // SpecimenIntegrityFilter are ints and DilutionFactorFilter is a double. All are
            // non-nullable, so every toxicology row must supply them.
            CreateTable(
                "dbo.AutovalidationRuleToxicology",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        SenderIntervalFilter = c.Boolean(nullable: false),
                        SpecimenConcentrationFilter = c.Int(nullable: false),
                        DilutionFactorFilter = c.Double(nullable: false),
                        SpecimenIntegrityFilter = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutovalidationRules", t => t.Id)
                .Index(t => t.Id);
            
            // The same shared-key subtype pattern for standard rules. ResultMask moves here from
            // the base table as a nullable string, and it is dropped from AutovalidationRules
            // below.
            CreateTable(
                "dbo.AutovalidationRuleStandard",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        HasExpression = c.Boolean(nullable: false),
                        CutoffRatio = c.Int(nullable: false),
                        ResultMask = c.String(),
                        DilutionFactor = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AutovalidationRules", t => t.Id)
                .Index(t => t.Id);
            
            // Type and Action are added as non-nullable ints. The base table now holds only the
            // shared fields, while type-specific fields live in the subtype tables created above.
            AddColumn("dbo.AutovalidationRules", "Type", c => c.Int(nullable: false));
            AddColumn("dbo.AutovalidationRules", "Action", c => c.Int(nullable: false));
            AddColumn("dbo.AutovalidationRules", "Comments", c => c.String());
            // Narrows Code from 100 to 50 characters. If any existing Code is longer than 50, the
            // database rejects the change and the migration stops here. This step must come before
            // the index on the next line, because SQL Server will not alter a column that an index
            // covers.
            AlterColumn("dbo.AutovalidationRules", "Code", c => c.String(nullable: false, maxLength: 50));
            // The unique index makes Code a one-per-rule key. If two existing rows share a Code,
            // creating the index fails.
            CreateIndex("dbo.AutovalidationRules", "Code", unique: true);
            // Removes the type-specific and action columns that the subtype tables and the new
            // Type and Action columns replace. Their values are discarded, including TestType and
            // AutovalidationAction, because no step maps them into Type or Action.
            DropColumn("dbo.AutovalidationRules", "TestType");
            DropColumn("dbo.AutovalidationRules", "IgnoreDeltaCheck");
            DropColumn("dbo.AutovalidationRules", "ResultMask");
            DropColumn("dbo.AutovalidationRules", "Flag");
            DropColumn("dbo.AutovalidationRules", "MatchValue");
            DropColumn("dbo.AutovalidationRules", "Expression");
            DropColumn("dbo.AutovalidationRules", "ValueOrFlag");
            DropColumn("dbo.AutovalidationRules", "RxVerification");
            DropColumn("dbo.AutovalidationRules", "StillPending");
            DropColumn("dbo.AutovalidationRules", "PreliminaryResult");
            DropColumn("dbo.AutovalidationRules", "AutovalidationAction");
            DropColumn("dbo.AutovalidationRules", "Alert");
            // With every referencing foreign key already gone, the old match table and the five
            // old link tables can be dropped in this order.
            DropTable("dbo.AutovalidationRuleMicrobiologyMatches");
            DropTable("dbo.AutovalidationRuleClinicalRangeAlphas");
            DropTable("dbo.AutovalidationRuleClinicalRangeAlphaMicroes");
            DropTable("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule");
            DropTable("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches");
            DropTable("dbo.AutovalidationRuleClinicalRangeSpecificCuts");
        }
        
        /// <summary>
        /// Reverses Up, but in a different order. The old tables are recreated with primary keys
        /// only, their indexes and foreign keys are restored at the very end, and the new
        /// structures are torn down in between. Only the schema is restored; the link and filter
        /// rows stored in the new tables are lost.
        /// </summary>
        public override void Down()
        {
            // The old link tables come back with just their composite keys. Their indexes and
            // foreign keys are added at the end of Down, once every referenced table exists again.
            CreateTable(
                "dbo.AutovalidationRuleClinicalRangeSpecificCuts",
                c => new
                    {
                        AutovalidationRule_Id = c.Int(nullable: false),
                        ClinicalRangeSpecificCut_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRule_Id, t.ClinicalRangeSpecificCut_Id });
            
            CreateTable(
                "dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches",
                c => new
                    {
                        AutovalidationRule_Id = c.Int(nullable: false),
                        AutovalidationRuleMicrobiologyMatches_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRule_Id, t.AutovalidationRuleMicrobiologyMatches_Id });
            
            CreateTable(
                "dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule",
                c => new
                    {
                        AutovalidationRule_Id = c.Int(nullable: false),
                        M2MFindingMicrobiologyAutovalidationRule_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRule_Id, t.M2MFindingMicrobiologyAutovalidationRule_Id });
            
            CreateTable(
                "dbo.AutovalidationRuleClinicalRangeAlphaMicroes",
                c => new
                    {
                        AutovalidationRule_Id = c.Int(nullable: false),
                        ClinicalRangeAlphaMicro_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRule_Id, t.ClinicalRangeAlphaMicro_Id });
            
            CreateTable(
                "dbo.AutovalidationRuleClinicalRangeAlphas",
                c => new
                    {
                        AutovalidationRule_Id = c.Int(nullable: false),
                        ClinicalRangeAlpha_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRule_Id, t.ClinicalRangeAlpha_Id });
            
            // Restores the old match table: an identity Id, a required OrganismId and an optional
            // CultureQuantityId. It also brings back CreatedDate/ModifiedDate and a rowversion
            // timestamp, which SQL Server changes on every update of the row.
            CreateTable(
                "dbo.AutovalidationRuleMicrobiologyMatches",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        OrganismId = c.Int(nullable: false),
                        CultureQuantityId = c.Int(),
                        AgeFilter = c.Boolean(nullable: false),
                        ReasonFilter = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        ModifiedDate = c.DateTime(),
                        timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Re-adds the dropped base-table columns. The non-nullable booleans and ints come back
            // for existing rows without the values they held before Up ran.
            AddColumn("dbo.AutovalidationRules", "Alert", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutovalidationRules", "AutovalidationAction", c => c.Int(nullable: false));
            AddColumn("dbo.AutovalidationRules", "PreliminaryResult", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutovalidationRules", "StillPending", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutovalidationRules", "RxVerification", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutovalidationRules", "ValueOrFlag", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutovalidationRules", "Expression", c => c.String());
            AddColumn("dbo.AutovalidationRules", "MatchValue", c => c.Double());
            AddColumn("dbo.AutovalidationRules", "Flag", c => c.String(maxLength: 100));
            AddColumn("dbo.AutovalidationRules", "ResultMask", c => c.String());
            AddColumn("dbo.AutovalidationRules", "IgnoreDeltaCheck", c => c.Boolean(nullable: false));
            AddColumn("dbo.AutovalidationRules", "TestType", c => c.Int(nullable: false));
            // The shared-key constraints from each subtype table to AutovalidationRules are
            // removed first, then the constraints of the four new link tables. After this, the new
            // tables can be dropped in any order.
            DropForeignKey("dbo.AutovalidationRuleStandard", "Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleToxicology", "Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleMicrobiology", "Id", "dbo.AutovalidationRules");
            DropForeignKey("dbo.AutovalidationRuleStandardClinicalRangeAlphas", "ClinicalRangeAlpha_Id", "dbo.ClinicalRangeAlphas");
            DropForeignKey("dbo.AutovalidationRuleStandardClinicalRangeAlphas", "AutovalidationRuleStandard_Id", "dbo.AutovalidationRuleStandard");
            DropForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id", "dbo.ClinicalRangeSpecificCuts");
            DropForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "AutovalidationRuleToxicology_Id", "dbo.AutovalidationRuleToxicology");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyOrganism", "Organism_Id", "dbo.Organism");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyOrganism", "AutovalidationRuleMicrobiology_Id", "dbo.AutovalidationRuleMicrobiology");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyCultureQuantities", "CultureQuantity_Id", "dbo.CultureQuantities");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyCultureQuantities", "AutovalidationRuleMicrobiology_Id", "dbo.AutovalidationRuleMicrobiology");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyClinicalRangeAlphaMicroes", "ClinicalRangeAlphaMicro_Id", "dbo.ClinicalRangeAlphaMicroes");
            DropForeignKey("dbo.AutovalidationRuleMicrobiologyClinicalRangeAlphaMicroes", "AutovalidationRuleMicrobiology_Id", "dbo.AutovalidationRuleMicrobiology");
            // Index removal mirrors the constraint removal, covering the subtype Id indexes and
            // both key columns of each new link table.
            DropIndex("dbo.AutovalidationRuleStandard", new[] { "Id" });
            DropIndex("dbo.AutovalidationRuleToxicology", new[] { "Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiology", new[] { "Id" });
            DropIndex("dbo.AutovalidationRuleStandardClinicalRangeAlphas", new[] { "ClinicalRangeAlpha_Id" });
            DropIndex("dbo.AutovalidationRuleStandardClinicalRangeAlphas", new[] { "AutovalidationRuleStandard_Id" });
            DropIndex("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", new[] { "ClinicalRangeSpecificCut_Id" });
            DropIndex("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", new[] { "AutovalidationRuleToxicology_Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyOrganism", new[] { "Organism_Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyOrganism", new[] { "AutovalidationRuleMicrobiology_Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyCultureQuantities", new[] { "CultureQuantity_Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyCultureQuantities", new[] { "AutovalidationRuleMicrobiology_Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyClinicalRangeAlphaMicroes", new[] { "ClinicalRangeAlphaMicro_Id" });
            DropIndex("dbo.AutovalidationRuleMicrobiologyClinicalRangeAlphaMicroes", new[] { "AutovalidationRuleMicrobiology_Id" });
            // The unique Code index is dropped before the column is altered, because SQL Server
            // refuses ALTER COLUMN on an indexed column. This is the inverse of the order Up uses.
            DropIndex("dbo.AutovalidationRules", new[] { "Code" });
            // Widens Code back to 100 characters. Every value that fit in 50 still fits, so this
            // step cannot fail on length.
            AlterColumn("dbo.AutovalidationRules", "Code", c => c.String(nullable: false, maxLength: 100));
            DropColumn("dbo.AutovalidationRules", "Comments");
            DropColumn("dbo.AutovalidationRules", "Action");
            DropColumn("dbo.AutovalidationRules", "Type");
            // The subtype tables are dropped ahead of the link tables that once referenced them.
            // This works only because the foreign keys were removed above.
            DropTable("dbo.AutovalidationRuleStandard");
            DropTable("dbo.AutovalidationRuleToxicology");
            DropTable("dbo.AutovalidationRuleMicrobiology");
            DropTable("dbo.AutovalidationRuleStandardClinicalRangeAlphas");
            DropTable("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts");
            DropTable("dbo.AutovalidationRuleMicrobiologyOrganism");
            DropTable("dbo.AutovalidationRuleMicrobiologyCultureQuantities");
            DropTable("dbo.AutovalidationRuleMicrobiologyClinicalRangeAlphaMicroes");
            // Recreates the foreign-key column indexes that Up dropped, on the tables restored at
            // the start of this method.
            CreateIndex("dbo.AutovalidationRuleClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id");
            CreateIndex("dbo.AutovalidationRuleClinicalRangeSpecificCuts", "AutovalidationRule_Id");
            CreateIndex("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", "AutovalidationRuleMicrobiologyMatches_Id");
            CreateIndex("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", "AutovalidationRule_Id");
            CreateIndex("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", "M2MFindingMicrobiologyAutovalidationRule_Id");
            CreateIndex("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", "AutovalidationRule_Id");
            CreateIndex("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", "ClinicalRangeAlphaMicro_Id");
            CreateIndex("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", "AutovalidationRule_Id");
            CreateIndex("dbo.AutovalidationRuleClinicalRangeAlphas", "ClinicalRangeAlpha_Id");
            CreateIndex("dbo.AutovalidationRuleClinicalRangeAlphas", "AutovalidationRule_Id");
            CreateIndex("dbo.AutovalidationRuleMicrobiologyMatches", "CultureQuantityId");
            CreateIndex("dbo.AutovalidationRuleMicrobiologyMatches", "OrganismId");
            // Foreign keys go back last, after dbo.AutovalidationRuleMicrobiologyMatches and every
            // link table exist again. Most use cascadeDelete, so deleting a rule or a range also
            // removes its link rows.
            AddForeignKey("dbo.AutovalidationRuleClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id", "dbo.ClinicalRangeSpecificCuts", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleClinicalRangeSpecificCuts", "AutovalidationRule_Id", "dbo.AutovalidationRules", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", "AutovalidationRuleMicrobiologyMatches_Id", "dbo.AutovalidationRuleMicrobiologyMatches", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleAutovalidationRuleMicrobiologyMatches", "AutovalidationRule_Id", "dbo.AutovalidationRules", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleMicrobiologyMatches", "OrganismId", "dbo.Organism", "Id", cascadeDelete: true);
            // This is the only restored constraint without cascadeDelete. It matches
            // CultureQuantityId being nullable: a culture quantity still referenced by a match row
            // cannot be deleted.
            AddForeignKey("dbo.AutovalidationRuleMicrobiologyMatches", "CultureQuantityId", "dbo.CultureQuantities", "Id");
            AddForeignKey("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", "M2MFindingMicrobiologyAutovalidationRule_Id", "dbo.M2MFindingMicrobiologyAutovalidationRule", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleM2MFindingMicrobiologyAutovalidationRule", "AutovalidationRule_Id", "dbo.AutovalidationRules", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", "ClinicalRangeAlphaMicro_Id", "dbo.ClinicalRangeAlphaMicroes", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleClinicalRangeAlphaMicroes", "AutovalidationRule_Id", "dbo.AutovalidationRules", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleClinicalRangeAlphas", "ClinicalRangeAlpha_Id", "dbo.ClinicalRangeAlphas", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleClinicalRangeAlphas", "AutovalidationRule_Id", "dbo.AutovalidationRules", "Id", cascadeDelete: true);
        }
    }
}
