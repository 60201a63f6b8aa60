namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118CustomReport_Sort : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.CustomReports", "Sort", c => c.Int(nullable: false));
            AddColumn("dbo.CustomReports", "Category", c => c.String(maxLength: 300, unicode: false));
            AlterColumn("dbo.CustomReports", "ReportTemplate", c => c.Int(nullable: false));
            AlterColumn("dbo.CustomReports", "Comment", c => c.String(maxLength: 3000, unicode: false));
            AlterColumn("dbo.TestRuns", "Comments", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.TestRuns", "Comments", c => c.String(maxLength: 3000, unicode: false));
            AlterColumn("dbo.CustomReports", "Comment", c => c.String(maxLength: 100, unicode: false));
            AlterColumn("dbo.CustomReports", "ReportTemplate", c => c.String(nullable: false, maxLength: 100, storeType: "nvarchar"));
            DropColumn("dbo.CustomReports", "Category");
            DropColumn("dbo.CustomReports", "Sort");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "201906111536566_Iteration.1.1.8.CustomReport_Sort"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118CustomReport_Sort));
    }
}
