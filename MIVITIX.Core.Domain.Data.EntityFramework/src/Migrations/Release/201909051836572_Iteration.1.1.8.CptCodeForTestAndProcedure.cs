namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118CptCodeForTestAndProcedure : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118CptCodeForTestAndProcedure));

        string IMigrationMetadata.Id
        {
            get { return "201909051836572_Iteration.1.1.8.CptCodeForTestAndProcedure"; }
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
                "dbo.M2MBillingCptCodeProcedure",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreatedId = c.Int(nullable: false),
                        ModifiedId = c.Int(nullable: false),
                        DeletedId = c.Int(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        Active = c.Boolean(nullable: false),
                        DataStatus = c.Binary(nullable: false, maxLength: 8, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        ProcedureId = c.Int(nullable: false),
                        BillingCptCodeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.BillingCptCodeId, cascadeDelete: true)
                .ForeignKey("dbo.Procedures", t => t.ProcedureId, cascadeDelete: true)
                .Index(t => t.ProcedureId)
                .Index(t => t.BillingCptCodeId);
            
            CreateTable(
                "dbo.M2MBillingCptCodeTest",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        CreatedId = c.Int(nullable: false),
                        ModifiedId = c.Int(nullable: false),
                        DeletedId = c.Int(nullable: false),
                        Created = c.DateTime(),
                        Modified = c.DateTime(),
                        Active = c.Boolean(nullable: false),
                        DataStatus = c.Binary(nullable: false, maxLength: 8, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        TestId = c.Int(nullable: false),
                        BillingCptCodeId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingCptCodes", t => t.BillingCptCodeId, cascadeDelete: true)
                .ForeignKey("dbo.Tests", t => t.TestId, cascadeDelete: true)
                .Index(t => t.TestId)
                .Index(t => t.BillingCptCodeId);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingCptCodeTest", "TestId", "dbo.Tests");
            DropForeignKey("dbo.M2MBillingCptCodeTest", "BillingCptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MBillingCptCodeProcedure", "ProcedureId", "dbo.Procedures");
            DropForeignKey("dbo.M2MBillingCptCodeProcedure", "BillingCptCodeId", "dbo.BillingCptCodes");
            DropIndex("dbo.M2MBillingCptCodeTest", new[] { "BillingCptCodeId" });
            DropIndex("dbo.M2MBillingCptCodeTest", new[] { "TestId" });
            DropIndex("dbo.M2MBillingCptCodeProcedure", new[] { "BillingCptCodeId" });
            DropIndex("dbo.M2MBillingCptCodeProcedure", new[] { "ProcedureId" });
            DropTable("dbo.M2MBillingCptCodeTest");
            DropTable("dbo.M2MBillingCptCodeProcedure");
        }
    }
}
