using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <summary>
    /// Add Relation Billing Diagnosis - Patient
    /// </summary>
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingRelationBillingDiagnosisPatient : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingRelationBillingDiagnosisPatient));

        string IMigrationMetadata.Id
        {
            get { return "201910281409252_Iteration.1.1.8.AddingRelationBillingDiagnosisPatient"; }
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
            CreateTable(
                "dbo.M2MBillingDiagnosisPatient",
                c => new
                {
                    DiagnosisId = c.Int(nullable: false),
                    PatientId = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.DiagnosisId, t.PatientId })
                .ForeignKey("dbo.BillingDiagnosis", t => t.DiagnosisId, cascadeDelete: true)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .Index(t => t.DiagnosisId)
                .Index(t => t.PatientId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingDiagnosisPatient", "PatientId", "dbo.Patients");
            DropForeignKey("dbo.M2MBillingDiagnosisPatient", "DiagnosisId", "dbo.BillingDiagnosis");
            DropIndex("dbo.M2MBillingDiagnosisPatient", new[] { "PatientId" });
            DropIndex("dbo.M2MBillingDiagnosisPatient", new[] { "DiagnosisId" });
            DropTable("dbo.M2MBillingDiagnosisPatient");
        }
    }
}
