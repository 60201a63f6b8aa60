/*
 * Makes BillingPayments.PaymentMethodId optional and adds a nullable PaymentId column that points
 * at another row of the same table.
 */
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118PaymentRelations : DbMigration
    {
        public override void Up()
        {
            // The foreign key and index on PaymentMethodId are removed first so the column can be
            // altered, then both are recreated afterwards.
            DropForeignKey("dbo.BillingPayments", "PaymentMethodId", "dbo.BillingPaymentMethods");
            DropIndex("dbo.BillingPayments", new[] { "PaymentMethodId" });
            AddColumn("dbo.BillingPayments", "PaymentId", c => c.Int());
            AlterColumn("dbo.BillingPayments", "PaymentMethodId", c => c.Int());
            CreateIndex("dbo.BillingPayments", "PaymentMethodId");
            CreateIndex("dbo.BillingPayments", "PaymentId");
            // Self-reference: PaymentId links one payment to another row's Id. The re-added
            // PaymentMethodId key below has no cascade delete.
            AddForeignKey("dbo.BillingPayments", "PaymentId", "dbo.BillingPayments", "Id");
            AddForeignKey("dbo.BillingPayments", "PaymentMethodId", "dbo.BillingPaymentMethods", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.BillingPayments", "PaymentMethodId", "dbo.BillingPaymentMethods");
            DropForeignKey("dbo.BillingPayments", "PaymentId", "dbo.BillingPayments");
            DropIndex("dbo.BillingPayments", new[] { "PaymentId" });
            DropIndex("dbo.BillingPayments", new[] { "PaymentMethodId" });
            // Rollback needs every row to hold a PaymentMethodId, or making it non-nullable again
            // fails. Down restores cascade delete on this key.
            AlterColumn("dbo.BillingPayments", "PaymentMethodId", c => c.Int(nullable: false));
            DropColumn("dbo.BillingPayments", "PaymentId");
            CreateIndex("dbo.BillingPayments", "PaymentMethodId");
            AddForeignKey("dbo.BillingPayments", "PaymentMethodId", "dbo.BillingPaymentMethods", "Id", cascadeDelete: true);
        }
    }
}
