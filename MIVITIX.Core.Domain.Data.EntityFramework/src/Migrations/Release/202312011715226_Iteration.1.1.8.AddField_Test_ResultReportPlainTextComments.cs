namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using CodeDom = System.CodeDom.Compiler;
    
    [CodeDom.GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddField_Test_ResultReportPlainTextComments : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddField_Test_ResultReportPlainTextComments));
        
        public override void Up()
        {
            AddColumn("dbo.Tests", "ResultReportPlainTextComments", c => c.String());
        }

        public override void Down()
        {
            DropColumn("dbo.Tests", "ResultReportPlainTextComments");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202312011715226_Iteration.1.1.8.AddField_Test_ResultReportPlainTextComments"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
