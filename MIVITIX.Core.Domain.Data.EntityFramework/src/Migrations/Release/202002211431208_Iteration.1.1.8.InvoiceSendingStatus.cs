/*
 * Adds two required integer columns, SendingStatus on BillingInvoices and Position on
 * BillingInvoicesData, and Down removes them again.
 */
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118InvoiceSendingStatus : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.BillingInvoices", "SendingStatus", c => c.Int(nullable: false));
            AddColumn("dbo.BillingInvoicesData", "Position", c => c.Int(nullable: false));
        }
        
        /// <summary>
        /// Drops run in reverse order of Up; any values held in these columns are lost on rollback.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.BillingInvoicesData", "Position");
            DropColumn("dbo.BillingInvoices", "SendingStatus");
        }
    }
}
