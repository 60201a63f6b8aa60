/*
 * Adds a non-nullable decimal(18,2) PatientResponsabilityAmount column to Charges and
 * BillingPaymentCharges, and Down drops both.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddingField_PatientResponsability_ChargesAndPaymentCharges : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.Charges", "PatientResponsabilityAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.BillingPaymentCharges", "PatientResponsabilityAmount", c => c.Decimal(nullable: false, precision: 18, scale: 2));
        }
        
        /// <summary>
        /// Drops in the reverse order of Up, and any stored amounts are lost.
        /// </summary>
        public override void Down()
        {
            DropColumn("dbo.BillingPaymentCharges", "PatientResponsabilityAmount");
            DropColumn("dbo.Charges", "PatientResponsabilityAmount");
        }
    }
}
