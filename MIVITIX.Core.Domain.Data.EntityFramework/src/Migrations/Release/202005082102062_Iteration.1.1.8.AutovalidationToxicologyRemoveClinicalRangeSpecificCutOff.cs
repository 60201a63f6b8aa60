namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AutovalidationToxicologyRemoveClinicalRangeSpecificCutOff : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            DropForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "AutovalidationRuleToxicology_Id", "dbo.AutovalidationRuleToxicology");
            DropForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id", "dbo.ClinicalRangeSpecificCuts");
            DropIndex("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", new[] { "AutovalidationRuleToxicology_Id" });
            DropIndex("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", new[] { "ClinicalRangeSpecificCut_Id" });
            DropTable("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts");
        }
        
        public override void Down()
        {
            CreateTable(
                    "dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts",
                    c => new
                        {
                            AutovalidationRuleToxicology_Id = c.Int(nullable: false),
                            ClinicalRangeSpecificCut_Id = c.Int(nullable: false),
                        })
                .PrimaryKey(t => new { t.AutovalidationRuleToxicology_Id, t.ClinicalRangeSpecificCut_Id });
            
            CreateIndex("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id");
            CreateIndex("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "AutovalidationRuleToxicology_Id");
            AddForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "ClinicalRangeSpecificCut_Id", "dbo.ClinicalRangeSpecificCuts", "Id", cascadeDelete: true);
            AddForeignKey("dbo.AutovalidationRuleToxicologyClinicalRangeSpecificCuts", "AutovalidationRuleToxicology_Id", "dbo.AutovalidationRuleToxicology", "Id", cascadeDelete: true);
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202005082102062_Iteration.1.1.8.AutovalidationToxicologyRemoveClinicalRangeSpecificCutOff"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AutovalidationToxicologyRemoveClinicalRangeSpecificCutOff));
    }
}
