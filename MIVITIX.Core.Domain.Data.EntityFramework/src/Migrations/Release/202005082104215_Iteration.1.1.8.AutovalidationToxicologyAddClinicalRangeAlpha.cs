/*
 * Adds a many-to-many link between toxicology autovalidation rules and alpha clinical ranges as a
 * two-column join table. Down removes that table again in reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AutovalidationToxicologyAddClinicalRangeAlpha : DbMigration
    {
        public override void Up()
        {
            // The composite key allows each rule/range pair at most once. Both foreign keys
            // cascade, so deleting a rule or a range also deletes its link rows.
            CreateTable(
                "dbo.AutovalidationRuleToxicologyClinicalRangeAlphas",
                c => new
                    {
                        AutovalidationRuleToxicology_Id = c.Int(nullable: false),
                        ClinicalRangeAlpha_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.AutovalidationRuleToxicology_Id, t.ClinicalRangeAlpha_Id })
                .ForeignKey("dbo.AutovalidationRuleToxicology", t => t.AutovalidationRuleToxicology_Id, cascadeDelete: true)
                .ForeignKey("dbo.ClinicalRangeAlphas", t => t.ClinicalRangeAlpha_Id, cascadeDelete: true)
                .Index(t => t.AutovalidationRuleToxicology_Id)
                .Index(t => t.ClinicalRangeAlpha_Id);
            
        }
        
        /// <summary>
        /// Returns the schema to its state before Up, so any rule-to-range links stored in the
        /// table are lost.
        /// </summary>
        public override void Down()
        {
            // Constraints go first, then the indexes, then the table, undoing Up step by step in
            // reverse.
            DropForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeAlphas", "ClinicalRangeAlpha_Id", "dbo.ClinicalRangeAlphas");
            DropForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeAlphas", "AutovalidationRuleToxicology_Id", "dbo.AutovalidationRuleToxicology");
            DropIndex("dbo.AutovalidationRuleToxicologyClinicalRangeAlphas", new[] { "ClinicalRangeAlpha_Id" });
            DropIndex("dbo.AutovalidationRuleToxicologyClinicalRangeAlphas", new[] { "AutovalidationRuleToxicology_Id" });
            DropTable("dbo.AutovalidationRuleToxicologyClinicalRangeAlphas");
        }
    }
}
