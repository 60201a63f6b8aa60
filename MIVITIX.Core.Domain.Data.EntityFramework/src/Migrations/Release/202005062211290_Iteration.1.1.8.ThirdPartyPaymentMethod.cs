namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ThirdPartyPaymentMethod : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                    "dbo.ThirdPartyPaymentMethods",
                    c => new
                        {
                            Id = c.Int(nullable: false),
                            ThirdPartyPayment = c.Int(nullable: false),
                        })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.BillingPaymentMethods", t => t.Id)
                .Index(t => t.Id);
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.ThirdPartyPaymentMethods", "Id", "dbo.BillingPaymentMethods");
            DropIndex("dbo.ThirdPartyPaymentMethods", new[] { "Id" });
            DropTable("dbo.ThirdPartyPaymentMethods");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202005062211290_Iteration.1.1.8.ThirdPartyPaymentMethod"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118ThirdPartyPaymentMethod));
    }
}
