namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118RemovingBooleanFields : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118RemovingBooleanFields));
        
        string IMigrationMetadata.Id
        {
            get { return "202004222052143_Iteration.1.1.8.RemovingBooleanFields"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            Sql("Update BillingTransactions Set HoldCriteria = 1 Where OnHold = 1 ");
            DropColumn("dbo.BillingTransactions", "OnHold");
            DropColumn("dbo.BillingTransactions", "PendingReview");
            DropColumn("dbo.BillingTransactions", "ReverseTransaction");

            Sql(Properties.Resources.DROP_COLUMN_BillingInvoices_Balance);
            Sql(Properties.Resources.ALTER_UDF_Calculate_Balance_HoldCriteria);
            Sql(Properties.Resources.ADD_COLUMN_BillingInvoices_Balance);
        }
        
        public override void Down()
        {
            AddColumn("dbo.BillingTransactions", "ReverseTransaction", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.BillingTransactions", "PendingReview", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.BillingTransactions", "OnHold", c => c.Boolean(nullable: false, defaultValue: false));

            Sql(Properties.Resources.DROP_COLUMN_BillingInvoices_Balance);
            Sql(Properties.Resources.ALTER_UDF_Calculate_Balance);
            Sql(Properties.Resources.ADD_COLUMN_BillingInvoices_Balance);
        }
    }
}
