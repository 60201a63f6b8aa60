using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <summary>
    /// Add Relation Patient - Medication
    /// </summary>
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingRelationPatientMedication : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingRelationPatientMedication));

        string IMigrationMetadata.Id
        {
            get { return "201910301423278_Iteration.1.1.8.AddingRelationPatientMedication"; }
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
                "dbo.M2MPatientMedication",
                c => new
                {
                    PatientId = c.Int(nullable: false),
                    MedicationId = c.Int(nullable: false),
                })
                .PrimaryKey(t => new { t.PatientId, t.MedicationId })
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .ForeignKey("dbo.Medications", t => t.MedicationId, cascadeDelete: true)
                .Index(t => t.PatientId)
                .Index(t => t.MedicationId);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MPatientMedication", "MedicationId", "dbo.Medications");
            DropForeignKey("dbo.M2MPatientMedication", "PatientId", "dbo.Patients");
            DropIndex("dbo.M2MPatientMedication", new[] { "MedicationId" });
            DropIndex("dbo.M2MPatientMedication", new[] { "PatientId" });
            DropTable("dbo.M2MPatientMedication");
        }
    }
}
