/*
 * Runs SQL scripts stored as project resources, adding a function and then a Balance column on
 * BillingInvoices.
 */
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118BillingInvoicesBalance : DbMigration
    {
        public override void Up()
        {
            Sql(Properties.Resources.ADD_UDF_Calculate_Balance);
            Sql(Properties.Resources.ADD_COLUMN_BillingInvoices_Balance);
        }
        
        public override void Down()
        {
            // Down mirrors Up in reverse, removing the column before the function.
            Sql(Properties.Resources.DROP_COLUMN_BillingInvoices_Balance);
            Sql(Properties.Resources.DROP_UDF_Calculate_Balance);
        }
    }
}
