/*
 * Rebuilds the Balance column of BillingInvoices around a change to the balance function, running
 * SQL scripts stored as project resources.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AlterColumnBalance : DbMigration
    {
        public override void Up()
        {
            // The function is changed only while the Balance column is dropped, and the column is
            // added back after it.
            Sql(Properties.Resources.DROP_COLUMN_BillingInvoices_Balance);
            Sql(Properties.Resources.ALTER_UDF_Calculate_Balance);
            Sql(Properties.Resources.ADD_COLUMN_BillingInvoices_Balance);
        }
        
        public override void Down()
        {
            Sql(Properties.Resources.DROP_COLUMN_BillingInvoices_Balance);
            // Down repeats the same order, but uses the ADD script in place of the ALTER script.
            Sql(Properties.Resources.ADD_UDF_Calculate_Balance);
            Sql(Properties.Resources.ADD_COLUMN_BillingInvoices_Balance);
        }
    }
}
