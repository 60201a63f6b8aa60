namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddedAuditRequisition : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddedAuditRequisition));
        
        string IMigrationMetadata.Id
        {
            get { return "202106101325108_Iteration.1.1.8.AddedAuditRequisition"; }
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
                "dbo.RequisitionAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        RequisitionId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.Requisitions", t => t.RequisitionId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.RequisitionId);
        }

        public override void Down()
        {
            DropForeignKey("dbo.RequisitionAuditEntries", "RequisitionId", "dbo.Requisitions");
            DropForeignKey("dbo.RequisitionAuditEntries", "Id", "dbo.AuditEntries");
            DropIndex("dbo.RequisitionAuditEntries", new[] { "RequisitionId" });
            DropIndex("dbo.RequisitionAuditEntries", new[] { "Id" });
            DropTable("dbo.RequisitionAuditEntries");
        }
    }
}
