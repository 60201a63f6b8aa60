/*
 * Adds a nullable BillingPriorAuthorization text column of at most 50 characters to
 * dbo.Requisitions in Up, and drops it again in Down.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddField_PriorAuthorization_Requisition : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Requisitions", "BillingPriorAuthorization", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Requisitions", "BillingPriorAuthorization");
        }
    }
}
