namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ChangeBillingDiagnosisMaxLength : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            AlterColumn("dbo.BillingDiagnosis", "Name", c => c.String(nullable: false, maxLength: 150));
            AlterColumn("dbo.BillingDiagnosis", "ShortName", c => c.String(nullable: false, maxLength: 150));
        }
        
        public override void Down()
        {
            AlterColumn("dbo.BillingDiagnosis", "ShortName", c => c.String(nullable: false, maxLength: 50));
            AlterColumn("dbo.BillingDiagnosis", "Name", c => c.String(nullable: false, maxLength: 100));
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202008031546279_Iteration1.1.8.ChangeBillingDiagnosisMaxLength"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118ChangeBillingDiagnosisMaxLength));
    }
}
