using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddedAuditStandingOrders : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddedAuditStandingOrders));

        public override void Up()
        {
            CreateTable(
                "dbo.StandingOrderAuditEntries",
                c => new
                    {
                        Id = c.Int(nullable: false),
                        StandingOrderId = c.Int(nullable: false),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.AuditEntries", t => t.Id)
                .ForeignKey("dbo.StandingOrders", t => t.StandingOrderId, cascadeDelete: true)
                .Index(t => t.Id)
                .Index(t => t.StandingOrderId);

        }

        public override void Down()
        {
            DropForeignKey("dbo.StandingOrderAuditEntries", "StandingOrderId", "dbo.StandingOrders");
            DropForeignKey("dbo.StandingOrderAuditEntries", "Id", "dbo.AuditEntries");
            DropIndex("dbo.StandingOrderAuditEntries", new[] { "StandingOrderId" });
            DropIndex("dbo.StandingOrderAuditEntries", new[] { "Id" });
            DropTable("dbo.StandingOrderAuditEntries");
        }

        string IMigrationMetadata.Id
        {
            get { return "202107142109344_Iteration.1.1.8.AddedAuditStandingOrders"; }
        }

        string IMigrationMetadata.Source => null;

        string IMigrationMetadata.Target => Resources.GetString("Target");
    }
}
