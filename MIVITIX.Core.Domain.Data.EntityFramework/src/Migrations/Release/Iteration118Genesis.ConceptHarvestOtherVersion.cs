using System.CodeDom.Compiler;
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Infrastructure;
using System.Data.Entity.Migrations.Model;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.ConceptHarvest",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        EpisodeId = c.Int(nullable: false),
                        ScreeningTypeId = c.Int(nullable: false),
                        CervicalCancerGenotypeId = c.Int(nullable: false),
                        OutcomeSentById = c.Int(nullable: false),
                        HaemorrhagedInPast = c.Boolean(nullable: false),
                        CreatedBy = c.String(nullable: false, maxLength: 25, unicode: false),
                        CreatedDate = c.DateTime(),
                        ModifiedBy = c.String(nullable: false, maxLength: 25, unicode: false),
                        ModifiedDate = c.DateTime(),
                        IsDeleted = c.Boolean(nullable: false),
                        DeletedBy = c.String(maxLength: 25, unicode: false),
                        DeletedDate = c.DateTime(),
                        Timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.EpisodeDetail", t => t.EpisodeId)
                .Index(t => t.EpisodeId);
            
            AddColumn("dbo.ReportCriteria", "AgeGroupSpecCategory", c => c.String(nullable: false, maxLength: 30, unicode: false));
            AddColumn("dbo.ReportCriteria", "AgeMin", c => c.Int(nullable: false));
            AddColumn("dbo.ReportCriteria", "AgeMax", c => c.Int(nullable: false));
            AddColumn("dbo.ReportCriteria", "ClinicIdsCSV", c => c.String(nullable: false, maxLength: 3000));
            AddColumn("dbo.ReportCriteria", "ConceptHarvestClinicSpecReset", c => c.Boolean(nullable: false));
            AddColumn("dbo.ReportCriteria", "ClinicSpecCategory", c => c.String(nullable: false, maxLength: 30));
            AddColumn("dbo.ReportCriteria", "ClinicIdsCaptureTypeCSV", c => c.String(nullable: false, maxLength: 3000));
            AddColumn("dbo.ReportCriteria", "DeletedBy", c => c.String(maxLength: 25, unicode: false));
            AddColumn("dbo.ReportCriteria", "DeletedDate", c => c.DateTime());
            AddColumn("dbo.EpisodeDetail", "ExternalId", c => c.Int());
            AddColumn("dbo.EpisodeDetail", "Timestamp", c => c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"));
            AddColumn("dbo.Clinic", "ExternalId", c => c.Int());
            AddColumn("dbo.ProcedureDetail", "ExternalId", c => c.Int());
            AddColumn("dbo.Clinician", "ExpiryDate", c => c.DateTime());
            AddColumn("dbo.Clinician", "ExternalId", c => c.Int());
            AddColumn("dbo.Clinician", "Timestamp", c => c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"));
            AddColumn("dbo.Clinician", "IsDeleted", c => c.Boolean(nullable: false));
            AddColumn("dbo.Clinician", "DeletedBy", c => c.String(maxLength: 25, unicode: false));
            AddColumn("dbo.Clinician", "DeletedDate", c => c.DateTime());
            Sql("UPDATE EpisodeDetail SET ExternalId = NULL FROM EpisodeDetail ed INNER JOIN AttendanceDetail ad on ed.Id = ad.EpisodeDetailId AND ad.CaptureTypeId <> 2;");
            Sql("UPDATE Clinic SET ExternalId = NULL WHERE CaptureTypeId <> 2;");
            Sql("UPDATE Clinician SET ExternalId = NULL WHERE CaptureTypeId <> 2;");
            Sql("UPDATE ProcedureDetail SET ExternalId = NULL WHERE CaptureTypeId <> 2;");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ConceptHarvest", "EpisodeId", "dbo.EpisodeDetail");
            DropIndex("dbo.ConceptHarvest", new[] { "EpisodeId" });
            DropColumn("dbo.Clinician", "DeletedDate");
            DropColumn("dbo.Clinician", "DeletedBy");
            DropColumn("dbo.Clinician", "IsDeleted");
            DropColumn("dbo.Clinician", "Timestamp");
            DropColumn("dbo.Clinician", "ExternalId");
            DropColumn("dbo.Clinician", "ExpiryDate");
            DropColumn("dbo.ProcedureDetail", "ExternalId");
            DropColumn("dbo.Clinic", "ExternalId");
            DropColumn("dbo.EpisodeDetail", "Timestamp");
            DropColumn("dbo.EpisodeDetail", "ExternalId");
            DropColumn("dbo.ReportCriteria", "DeletedDate");
            DropColumn("dbo.ReportCriteria", "DeletedBy");
            DropColumn("dbo.ReportCriteria", "ClinicIdsCaptureTypeCSV");
            DropColumn("dbo.ReportCriteria", "ClinicSpecCategory");
            DropColumn("dbo.ReportCriteria", "ConceptHarvestClinicSpecReset");
            DropColumn("dbo.ReportCriteria", "ClinicIdsCSV");
            DropColumn("dbo.ReportCriteria", "AgeMax");
            DropColumn("dbo.ReportCriteria", "AgeMin");
            DropColumn("dbo.ReportCriteria", "AgeGroupSpecCategory");
            DropTable("dbo.ConceptHarvest");
        }
    }
}
