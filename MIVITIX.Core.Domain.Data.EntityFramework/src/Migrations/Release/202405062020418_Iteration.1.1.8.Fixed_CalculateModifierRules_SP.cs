namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118Fixed_CalculateModifierRules_SP : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"ALTER FUNCTION [dbo].[BillingOrder_GetModifierRules] (
                    @BillTo int,
	                @ChargeType int,
	                @ChargeId int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int)
                   RETURNS  @Rule  TABLE 
                  (
                      Id INT,
	                  AmountDays INT
                  ) AS
                BEGIN
                   INSERT @Rule (Id, AmountDays)
                SELECT  TOP 1      bmr.Id, bmr.AmountDays
                FROM            BillingModifierRules AS bmr 
	                WHERE bmr.Active = 1 AND bmr.EffectiveDate <= GETDATE()  AND
		                  ((bmr.BillToInsurance = 1 AND @BillTo = 0) OR
		                  (bmr.BillToClient = 1 AND @BillTo = 1) OR
		                  (bmr.BillToPatient = 1 AND @BillTo = 2)) AND
		                  (@ChargeId =
		                   CASE WHEN @ChargeType = 1 THEN bmr.TestId 
		                        WHEN @ChargeType = 2 THEN bmr.AdditionalFeeId 
			                WHEN @ChargeType = 4 THEN bmr.ProcedureId 
			                WHEN @ChargeType = 8 THEN bmr.TravelFeeId
			                WHEN @ChargeType = 16 THEN  bmr.OrganismId
			                WHEN @ChargeType = 32 THEN bmr.SensitivityId
			                ELSE bmr.TestId END)  AND
			                (((bmr.BillToInsurance = 1 AND @BillTo = 0) and
			                                (bmr.AllBillTypes = 1	OR (bmr.AllBillTypes = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRuleBillType rbt WHERE rbt.BillingModifierRule_Id = bmr.Id AND rbt.BillingBillType_Id = @BillTypeId))) and
			                                (bmr.AllPayers = 1	OR (bmr.AllPayers = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRulePayer rpy WHERE rpy.BillingModifierRule_Id = bmr.Id AND rpy.BillingPayer_Id = @PAyerID))) and
			                                (bmr.AllClients = 1	OR (bmr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRuleClient rc WHERE rc.BillingModifierRule_Id = bmr.Id AND rc.Client_Id = @ClientID))) and
			                                (bmr.AllPatients = 1	OR (bmr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRulePatient rp WHERE rp.BillingModifierRule_Id = bmr.Id AND rp.Patient_Id = @PatientId)))) OR
			                                ((bmr.BillToClient = 1 AND @BillTo = 1) and
			                                (bmr.AllClients = 1	OR (bmr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRuleClient rc WHERE rc.BillingModifierRule_Id = bmr.Id AND rc.Client_Id = @ClientID))) and
			                                (bmr.AllPatients = 1	OR (bmr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRulePatient rp WHERE rp.BillingModifierRule_Id = bmr.Id AND rp.Patient_Id = @PatientId)))) OR
			                                ((bmr.BillToPatient = 1 AND @BillTo = 2) and
			                                (bmr.AllClients = 1	OR (bmr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRuleClient rc WHERE rc.BillingModifierRule_Id = bmr.Id AND rc.Client_Id = @ClientID))) and
			                                (bmr.AllPatients = 1	OR (bmr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRulePatient rp WHERE rp.BillingModifierRule_Id = bmr.Id AND rp.Patient_Id = @PatientId)))))
                 ORDER BY bmr.Id DESC


                   RETURN
                END");
            
            Sql(@"
                CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_UpdateModifierRuleCharge]
	                -- Add the parameters for the stored procedure here
	                @OrderId INT,
	                @BillTo INT,
	                @BillTypeId INT,
	                @PayerId INT,
	                @ClientId INT,
	                @PatientId INT
                AS
                BEGIN

				                DECLARE	@ChargeId INT, @ChargeType INT,@ChargeTypeId INT, @NewCharge BIT
    			                   DECLARE @Modi1 INT, @Modi2 INT,@Modi3 INT, @Modi4 INT, @ApplyRuleRepeatDays BIT


				                DECLARE cursor_charges CURSOR
					                FOR 	 SELECT  Id, ChargeType, ChargeId, NewCharge FROM #TempCharges WHERE OrderId = @OrderId AND keepCharge = 1 AND NewCharge = 1
	                                      ORDER BY ChargeType

				                OPEN cursor_charges;
				                FETCH NEXT FROM cursor_charges INTO
					                @ChargeId,@ChargeType, @ChargeTypeId, @NewCharge

				                WHILE @@FETCH_STATUS = 0
				                BEGIN
				                SET @ApplyRuleRepeatDays = 0
				                DECLARE @RuleId INT, @AmountDays INT
				                SELECT @RuleId = NULL, @AmountDays = NULL
				                SELECT @RuleId=Id, @AmountDays=AmountDays FROM	[dbo].[BillingOrder_GetModifierRules] ( @BillTo ,@ChargeType ,	@ChargeTypeId ,	@BillTypeId ,	@PayerId ,	@ClientId ,	@PatientId )
				                if (@AmountDays>0)
				                BEGIN
				                DECLARE @OrderDate DATETIME
				                SELECT @OrderDate = OrderDate FROM Orders Where Id = @OrderId
				                SET @ApplyRuleRepeatDays = CASE WHEN 
						                @ChargeType = 1 THEN IIF(Exists(SELECT 1 FROM Charges INNER JOIN
                                         TestCharges ON Charges.Id = TestCharges.Id INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id
                                         WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY,Orders.OrderDate,@OrderDate)<=@AmountDays) AND (TestCharges.TestId = @ChargeTypeId) AND (Charges.OrderId <> @OrderId)),1,0)
					                WHEN @ChargeType = 2 THEN IIF(Exists(SELECT 1 FROM Charges INNER JOIN
                                         AdditionalFeeCharges ON Charges.Id = AdditionalFeeCharges.Id INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id
                                         WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY,Orders.OrderDate,@OrderDate)<=@AmountDays) AND (AdditionalFeeCharges.AdditionalFeeId = @ChargeTypeId) AND (Charges.OrderId <> @OrderId)),1,0)
					                WHEN @ChargeType = 4 THEN IIF(Exists(SELECT 1 FROM  Charges INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id INNER JOIN
                                         ProcedureCharges ON Charges.Id = ProcedureCharges.Id
						                WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= @AmountDays) AND (Charges.OrderId <> @OrderId) AND (ProcedureCharges.ProcedureId = @ChargeTypeId)),1,0)
					                WHEN @ChargeType = 8 THEN IIF(Exists(SELECT 1 FROM Charges INNER JOIN
                                         TravelFeeCharges ON Charges.Id = TravelFeeCharges.Id INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id
                                         WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY,Orders.OrderDate,@OrderDate)<=@AmountDays) AND (TravelFeeCharges.TravelFeeId = @ChargeTypeId) AND (Charges.OrderId <> @OrderId)),1,0)
					                WHEN @ChargeType = 16 THEN  IIF(Exists(SELECT 1 FROM  Charges INNER JOIN
                                         OrganismCharges ON Charges.Id = OrganismCharges.Id INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id
                                         WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY,Orders.OrderDate,@OrderDate)<=@AmountDays) AND (OrganismCharges.OrganismId = @ChargeTypeId) AND (Charges.OrderId <> @OrderId)),1,0)
					                WHEN @ChargeType = 32 THEN IIF(Exists(SELECT 1 FROM Charges INNER JOIN
                                         SensitivityCharges ON Charges.Id = SensitivityCharges.Id INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id
                                         WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY,Orders.OrderDate,@OrderDate)<=@AmountDays) AND (SensitivityCharges.SensitivityId = @ChargeTypeId) AND (Charges.OrderId <> @OrderId)),1,0)
				                 END
				                END
				                IF (@RuleId > 0 AND @AmountDays = 0) OR (@RuleId > 0 AND @ApplyRuleRepeatDays = 1)
				                BEGIN
				                SELECT @Modi1= Modi1 ,@Modi2= Modi2 ,@Modi3= Modi3 ,@Modi4= Modi4  FROM [dbo].[BillingOrder_GetFormattedModifierRules] ( @RuleId)
				     
						                INSERT INTO [dbo].[ChargeInsuranceModifiers]
						                   ([Id]
						                   ,Modifier1Id
						                   ,Modifier2Id
						                   ,Modifier3Id
						                   ,Modifier4Id
						                   ,[Active]
						                   ,[CreatedDate]
						                   ,[LastModifiedDate])
					                  SELECT @ChargeId, @Modi1, @Modi2, @Modi3, @Modi4, 1, GETDATE(),GETDATE()

                               END

				                FETCH NEXT FROM cursor_charges INTO
					                @ChargeId,@ChargeType, @ChargeTypeId, @NewCharge
				                END;

				                CLOSE cursor_charges;

				                DEALLOCATE cursor_charges;

                END

            ");
        }
        
        public override void Down()
        {
            Sql(@"CREATE OR ALTER   FUNCTION [dbo].[BillingOrder_GetModifierRules] (
                    @BillTo int,
	                @ChargeType int,
	                @ChargeId int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int)
                   RETURNS  @Rule  TABLE 
                  (
                      Id INT,
	                  AmountDays INT
                  ) AS
                BEGIN
                   INSERT @Rule (Id, AmountDays)
                SELECT  TOP 1      bmr.Id, bmr.AmountDays
                FROM            BillingModifierRules AS bmr 
	                WHERE bmr.Active = 1 AND bmr.EffectiveDate <= GETUTCDATE()  AND
		                  ((bmr.BillToInsurance = 1 AND @BillTo = 0) OR
		                  (bmr.BillToClient = 1 AND @BillTo = 1) OR
		                  (bmr.BillToPatient = 1 AND @BillTo = 2)) AND
		                  (@ChargeId =
		                   CASE WHEN @ChargeType = 1 THEN bmr.TestId 
		                        WHEN @ChargeType = 2 THEN bmr.AdditionalFeeId 
			                WHEN @ChargeType = 4 THEN bmr.ProcedureId 
			                WHEN @ChargeType = 8 THEN bmr.TravelFeeId
			                WHEN @ChargeType = 16 THEN  bmr.OrganismId
			                WHEN @ChargeType = 32 THEN bmr.SensitivityId
			                ELSE bmr.TestId END)  AND
			                (bmr.AllBillTypes = 1	OR (bmr.AllBillTypes = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRuleBillType rbt WHERE rbt.BillingModifierRule_Id = bmr.Id AND rbt.BillingBillType_Id = @BillTypeId))) AND
			                (bmr.AllPayers = 1	OR (bmr.AllPayers = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRulePayer rpy WHERE rpy.BillingModifierRule_Id = bmr.Id AND rpy.BillingPayer_Id = @PAyerID))) AND
			                (bmr.AllClients = 1	OR (bmr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRuleClient rc WHERE rc.BillingModifierRule_Id = bmr.Id AND rc.Client_Id = @ClientID))) AND
			                (bmr.AllPatients = 1	OR (bmr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingModifierRulePatient rp WHERE rp.BillingModifierRule_Id = bmr.Id AND rp.Patient_Id = @PatientId)))
                 ORDER BY bmr.Id DESC


                   RETURN
                END");
            
            Sql(@"
                CREATE OR ALTER   PROCEDURE [dbo].[BillingOrder_UpdateModifierRuleCharge]
	                -- Add the parameters for the stored procedure here
	                @OrderId INT,
	                @BillTo INT,
	                @BillTypeId INT,
	                @PayerId INT,
	                @ClientId INT,
	                @PatientId INT
                AS
                BEGIN

				                DECLARE	@ChargeId INT, @ChargeType INT,@ChargeTypeId INT, @NewCharge BIT
    			                   DECLARE @Modi1 INT, @Modi2 INT,@Modi3 INT, @Modi4 INT


				                DECLARE cursor_charges CURSOR
					                FOR 	 SELECT  Id, ChargeType, ChargeId, NewCharge FROM #TempCharges WHERE OrderId = @OrderId AND keepCharge = 1 AND NewCharge = 1
	                                      ORDER BY ChargeType

				                OPEN cursor_charges;
				                FETCH NEXT FROM cursor_charges INTO
					                @ChargeId,@ChargeType, @ChargeTypeId, @NewCharge

				                WHILE @@FETCH_STATUS = 0
				                BEGIN
				
				                DECLARE @RuleId INT, @AmountDays INT
				                SELECT @RuleId=Id, @AmountDays=AmountDays FROM	[dbo].[BillingOrder_GetModifierRules] ( @BillTo ,@ChargeType ,	@ChargeTypeId ,	@BillTypeId ,	@PayerId ,	@ClientId ,	@PatientId )

				                IF (@RuleId > 0)
				                BEGIN
				                SELECT @Modi1= Modi1 ,@Modi2= Modi2 ,@Modi3= Modi3 ,@Modi4= Modi4  FROM [dbo].[BillingOrder_GetFormattedModifierRules] ( @RuleId)
				     
						                INSERT INTO [dbo].[ChargeInsuranceModifiers]
						                   ([Id]
						                   ,Modifier1Id
						                   ,Modifier2Id
						                   ,Modifier3Id
						                   ,Modifier4Id
						                   ,[Active]
						                   ,[CreatedDate]
						                   ,[LastModifiedDate])
					                  SELECT @ChargeId, @Modi1, @Modi2, @Modi3, @Modi4, 1, GETDATE(),GETDATE()

                               END

				                FETCH NEXT FROM cursor_charges INTO
					                @ChargeId,@ChargeType, @ChargeTypeId, @NewCharge
				                END;

				                CLOSE cursor_charges;

				                DEALLOCATE cursor_charges;

                END

            ");
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202405062020418_Iteration.1.1.8.Fixed_CalculateModifierRules_SP"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118Fixed_CalculateModifierRules_SP));
    }
}
