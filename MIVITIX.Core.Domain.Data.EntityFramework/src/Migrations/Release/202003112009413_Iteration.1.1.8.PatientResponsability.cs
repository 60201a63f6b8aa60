/*
 * Adds three required decimal amounts, Deductible, CoIns and CoPay, to BillingInvoicesData, and
 * Down drops them in reverse order.
 */
using System;
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118PatientResponsability : DbMigration
    {
        public override void Up()
        {
            // Precision 18 with scale 2 leaves 16 integer digits, so the largest value each column
            // holds is 9999999999999999.99.
            AddColumn("dbo.BillingInvoicesData", "Deductible", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.BillingInvoicesData", "CoIns", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.BillingInvoicesData", "CoPay", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingInvoicesData", "CoPay");
            DropColumn("dbo.BillingInvoicesData", "CoIns");
            DropColumn("dbo.BillingInvoicesData", "Deductible");
        }
    }
}
