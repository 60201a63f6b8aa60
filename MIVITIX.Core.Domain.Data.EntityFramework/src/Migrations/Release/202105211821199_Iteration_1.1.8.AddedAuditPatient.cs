namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddedAuditPatient : DbMigration, IMigrationMetadata
    {
        
        public override void Up()
        {
            this.CreateTable(
                "dbo.AuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        WhenUtc = c.DateTime(nullable: false),
                        EventType = c.String(maxLength: 100),
                        EntityId = c.Int(nullable: false),
                        Procedure = c.Int(nullable: false),
                        Outcome = c.Int(nullable: false),
                        Json = c.String(maxLength: 3000),
                        IsMachineData = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(),
                        ModifiedOn = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            this.CreateTable(
                "dbo.ChangeEntries",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        AuditEntryId = c.Int(nullable: false),
                        PrettyName = c.String(maxLength: 3000),
                        PropertyName = c.String(maxLength: 3000),
                        ChangeType = c.String(maxLength: 100),
                        KeyValue = c.Int(nullable: false),
                        EntityName = c.String(maxLength: 3000),
                        IsMachineData = c.Boolean(nullable: false),
                        CreatedOn = c.DateTime(),
                        ModifiedOn = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.AuditEntryId, cascadeDelete: true)
                .Index(t => t.AuditEntryId);
            
            this.CreateTable(
                "dbo.DocumentAuditEntries",
                c => new
                    {
                        Document_Id = c.Int(nullable: false),
                        AuditEntry_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Document_Id, t.AuditEntry_Id })
                .ForeignKey("dbo.Documents", t => t.Document_Id, cascadeDelete: true)
                .ForeignKey("dbo.AuditEntries", t => t.AuditEntry_Id, cascadeDelete: true)
                .Index(t => t.Document_Id)
                .Index(t => t.AuditEntry_Id);
            
            this.CreateTable(
                "dbo.CaseAuditEntries",
                c => new
                    {
                        Case_Id = c.Int(nullable: false),
                        AuditEntry_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Case_Id, t.AuditEntry_Id })
                .ForeignKey("dbo.Cases", t => t.Case_Id, cascadeDelete: true)
                .ForeignKey("dbo.AuditEntries", t => t.AuditEntry_Id, cascadeDelete: true)
                .Index(t => t.Case_Id)
                .Index(t => t.AuditEntry_Id);
            
            this.CreateTable(
                "dbo.OrderAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        OrderId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.Orders", t => t.OrderId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.OrderId);
            
            this.CreateTable(
                "dbo.PatientAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        PatientId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.Patients", t => t.PatientId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.PatientId);
            
        }
        
        public override void Down()
        {
            this.DropForeignKey("dbo.PatientAuditEntries", "PatientId", "dbo.Patients");
            this.DropForeignKey("dbo.PatientAuditEntries", "Id", "dbo.AuditEntries");
            this.DropForeignKey("dbo.OrderAuditEntries", "OrderId", "dbo.Orders");
            this.DropForeignKey("dbo.OrderAuditEntries", "Id", "dbo.AuditEntries");
            this.DropForeignKey("dbo.CaseAuditEntries", "AuditEntry_Id", "dbo.AuditEntries");
            this.DropForeignKey("dbo.CaseAuditEntries", "Case_Id", "dbo.Cases");
            this.DropForeignKey("dbo.DocumentAuditEntries", "AuditEntry_Id", "dbo.AuditEntries");
            this.DropForeignKey("dbo.DocumentAuditEntries", "Document_Id", "dbo.Documents");
            this.DropForeignKey("dbo.ChangeEntries", "AuditEntryId", "dbo.AuditEntries");
            this.DropIndex("dbo.PatientAuditEntries", new[] { "PatientId" });
            this.DropIndex("dbo.PatientAuditEntries", new[] { "Id" });
            this.DropIndex("dbo.OrderAuditEntries", new[] { "OrderId" });
            this.DropIndex("dbo.OrderAuditEntries", new[] { "Id" });
            this.DropIndex("dbo.CaseAuditEntries", new[] { "AuditEntry_Id" });
            this.DropIndex("dbo.CaseAuditEntries", new[] { "Case_Id" });
            this.DropIndex("dbo.DocumentAuditEntries", new[] { "AuditEntry_Id" });
            this.DropIndex("dbo.DocumentAuditEntries", new[] { "Document_Id" });
            this.DropIndex("dbo.ChangeEntries", new[] { "AuditEntryId" });
            this.DropTable("dbo.PatientAuditEntries");
            this.DropTable("dbo.OrderAuditEntries");
            this.DropTable("dbo.CaseAuditEntries");
            this.DropTable("dbo.DocumentAuditEntries");
            this.DropTable("dbo.ChangeEntries");
            this.DropTable("dbo.AuditEntries");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202105211821199_Iteration.1.1.8.AddedAuditPatient"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddedAuditPatient));
    }
}
