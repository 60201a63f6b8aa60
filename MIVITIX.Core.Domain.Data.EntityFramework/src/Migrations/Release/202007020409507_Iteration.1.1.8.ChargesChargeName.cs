/*
 * Gives every Charges row a computed ChargeName. Up creates a scalar function that maps a charge
 * id to a display name, then adds a computed column over it. Down removes both in reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
	using System.Data.Entity.Migrations;
	
	public sealed partial class Iteration118ChargesChargeName : DbMigration
	{
		public override void Up()
		{
            // Checks the charge subtype tables in a fixed order and reads the name from the first
            // one that holds the id. For instance, an id found only in ProcedureCharges yields the
            // Name of its Procedures row. An id absent from all of them leaves @chargeName unset,
            // so the function returns NULL.
            Sql(@"CREATE FUNCTION [dbo].[Get_ChargeName] 
                    (
	                    @ChargeId int
                    )
                    RETURNS VARCHAR(250)
                    AS
                    BEGIN

                    DECLARE @chargeName Varchar(200)

                    IF (exists (select 1 from TestCharges WHERE iD = @ChargeId))
                         select @chargeName = ShortName from Tests where Id = (Select TestId from TestCharges WHERE iD = @ChargeId)
                    ELSE 
                    IF (exists (select 1 from OrganismCharges WHERE iD = @ChargeId))
                         select @chargeName = Name from Organism where Id = (Select OrganismId from OrganismCharges WHERE iD = @ChargeId)
                    ELSE
                    IF (exists (select 1 from SensitivityCharges WHERE iD = @ChargeId))
                         select @chargeName = Name from BillingSensitivities where Id = (Select SensitivityId from SensitivityCharges WHERE iD = @ChargeId)
                    ELSE
                    IF (exists (select 1 from TravelFeeCharges WHERE iD = @ChargeId))
                         select @chargeName = Name from BillingTravelFees where Id = (Select TravelFeeId from TravelFeeCharges WHERE iD = @ChargeId)
                    ELSE
                    IF (exists (select 1 from ProcedureCharges WHERE iD = @ChargeId))
                         select @chargeName = Name from Procedures where Id = (Select ProcedureId from ProcedureCharges WHERE iD = @ChargeId)
                    ELSE
                    IF (exists (select 1 from AdditionalFeeCharges WHERE iD = @ChargeId))
                         select @chargeName = Name from BillingAditionalFees where Id = (Select AdditionalFeeId from AdditionalFeeCharges WHERE iD = @ChargeId)
                    ELSE
                    IF (exists (select 1 from BillingRuleCharges WHERE iD = @ChargeId))
                         select @chargeName = Name from BBillingRules where Id = (Select BillingRuleCharges.BillingRuleId from BillingRuleCharges WHERE iD = @ChargeId)

                    RETURN @chargeName
                    END
                    ");
            // Needs the function created first. Without PERSISTED, the column is evaluated from Id
            // whenever it is read rather than stored.
            Sql("ALTER TABLE [dbo].Charges ADD ChargeName AS [dbo].Get_ChargeName (Id)");
        }
		
		public override void Down()
		{
            // The column goes before the function, since SQL Server refuses to drop a function
            // that a computed column still references.
            Sql("ALTER TABLE Charges DROP COLUMN ChargeName");
            Sql("DROP FUNCTION dbo.Get_ChargeName");
        }
	}
}
