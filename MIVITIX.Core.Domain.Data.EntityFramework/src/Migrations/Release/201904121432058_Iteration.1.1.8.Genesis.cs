namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Genesis));

        public Iteration118Genesis()
        {
        }

        string IMigrationMetadata.Id
        {
            get { return "201904121432058_Iteration.1.1.8.Genesis"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            //Update historical records prior to version 1.1.7
            Sql("UPDATE [dbo].[Interface] set ReportInterval = 0 where ReportInterval is null");
            AlterColumn(
                "dbo.Interface", 
                "ReportInterval",
                c => c.Int(nullable: false));
        }

        public override void Down()
        {
            AlterColumn(
                "dbo.Interface", 
                "ReportInterval",
                c => c.Int());
        }
    }
}
