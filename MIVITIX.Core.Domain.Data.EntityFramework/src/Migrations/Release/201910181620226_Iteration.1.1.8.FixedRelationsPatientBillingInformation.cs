using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118FixedRelationsPatientBillingInformation : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118FixedRelationsPatientBillingInformation));

        string IMigrationMetadata.Id
        {
            get { return "201910181620226_Iteration.1.1.8.FixedRelationsPatientBillingInformation"; }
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
            Sql("DELETE FROM dbo.PatientBillingInformations");
            DropForeignKey("dbo.PatientBillingInformations", "PayerId", "dbo.Payers");
            DropForeignKey("dbo.PatientBillingInformations", "BillTypeId", "dbo.BillTypes");
            AddForeignKey("dbo.PatientBillingInformations", "BillTypeId", "dbo.BillingBillTypes", "Id", cascadeDelete: true);
            AddForeignKey("dbo.PatientBillingInformations", "PayerId", "dbo.BillingPayers", "Id", cascadeDelete: true);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.PatientBillingInformations", "PayerId", "dbo.BillingPayers");
            DropForeignKey("dbo.PatientBillingInformations", "BillTypeId", "dbo.BillingBillTypes");
            AddForeignKey("dbo.PatientBillingInformations", "BillTypeId", "dbo.BillTypes", "Id", cascadeDelete: true);
            AddForeignKey("dbo.PatientBillingInformations", "PayerId", "dbo.Payers", "Id", cascadeDelete: true);
        }
    }
}
