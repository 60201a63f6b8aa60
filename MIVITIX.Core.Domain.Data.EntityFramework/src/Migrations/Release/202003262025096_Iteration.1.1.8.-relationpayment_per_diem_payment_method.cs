/*
 * Links each BillingPaymentPerDiem row to an optional BillingPaymentMethods row. Up adds the key
 * column, indexes it and then adds the foreign key, and Down undoes these steps in reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118RelationpaymentPerDiemPaymentMethod : DbMigration
    {
        public override void Up()
        {
            // The column is nullable, so existing per diem rows get null and need no payment
            // method.
            AddColumn("dbo.BillingPaymentPerDiem", "PaymentMethodId", c => c.Int());
            CreateIndex("dbo.BillingPaymentPerDiem", "PaymentMethodId");
            AddForeignKey("dbo.BillingPaymentPerDiem", "PaymentMethodId", "dbo.BillingPaymentMethods", "Id");
        }
        
        public override void Down()
        {
            // The foreign key is dropped first because the column cannot be removed while a
            // constraint still refers to it.
            DropForeignKey("dbo.BillingPaymentPerDiem", "PaymentMethodId", "dbo.BillingPaymentMethods");
            DropIndex("dbo.BillingPaymentPerDiem", new[] { "PaymentMethodId" });
            DropColumn("dbo.BillingPaymentPerDiem", "PaymentMethodId");
        }
    }
}
