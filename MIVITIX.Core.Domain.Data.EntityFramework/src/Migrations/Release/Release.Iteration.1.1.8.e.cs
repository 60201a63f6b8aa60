namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118BillingEDILog : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.BillingEDILog",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Action = c.String(),
                        HL7MessageTypeLookup_Id = c.Int(nullable: false),
                        IsProduction = c.Boolean(nullable: false),
                        Created = c.DateTime(),
                        Occurred = c.DateTime(),
                        Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.M2MBillingEDILogInvoiceInsurance",
                c => new
                    {
                        BillingEDILog_Id = c.Int(nullable: false),
                        BillingInvoiceInsurance_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.BillingEDILog_Id, t.BillingInvoiceInsurance_Id })
                .ForeignKey("dbo.BillingEDILog", t => t.BillingEDILog_Id, cascadeDelete: true)
                .ForeignKey("dbo.BillingInvoicesInsuarance", t => t.BillingInvoiceInsurance_Id, cascadeDelete: true)
                .Index(t => t.BillingEDILog_Id)
                .Index(t => t.BillingInvoiceInsurance_Id);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingEDILogInvoiceInsurance", "BillingInvoiceInsurance_Id", "dbo.BillingInvoicesInsuarance");
            DropForeignKey("dbo.M2MBillingEDILogInvoiceInsurance", "BillingEDILog_Id", "dbo.BillingEDILog");
            DropIndex("dbo.M2MBillingEDILogInvoiceInsurance", new[] { "BillingInvoiceInsurance_Id" });
            DropIndex("dbo.M2MBillingEDILogInvoiceInsurance", new[] { "BillingEDILog_Id" });
            DropTable("dbo.M2MBillingEDILogInvoiceInsurance");
            DropTable("dbo.BillingEDILog");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202004141732227_Iteration.1.1.8.BillingEDILog"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        #region Resources
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118BillingEDILog));
        #endregion
    }
}
