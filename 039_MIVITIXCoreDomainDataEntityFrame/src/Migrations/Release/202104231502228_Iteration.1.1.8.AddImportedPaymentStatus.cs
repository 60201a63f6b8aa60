namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118AddImportedPaymentStatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.BillingPayments", "ImportedPaymentStatus", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingPayments", "ImportedPaymentStatus");
        }
    }
}
