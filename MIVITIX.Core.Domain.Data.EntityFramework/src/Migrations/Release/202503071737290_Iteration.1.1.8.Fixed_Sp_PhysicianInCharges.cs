namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118Fixed_Sp_PhysicianInCharges : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118Fixed_Sp_PhysicianInCharges));
        
        public override void Up()
        {
            Sql(@"
CREATE OR ALTER         PROCEDURE [dbo].[BillingOrder_CalculateCharges]
	                @orderIds IntegerList readonly
                AS
                BEGIN
   
                   SET NOCOUNT ON;
   	                 DECLARE @ExcludeTests TABLE(Id INT)
	                 DECLARE @ExcludeTestParam [dbo].[IntegerList]
	                 DECLARE @IncludeTests [dbo].[IntegerList]
	                 DECLARE @InsertedBillingRules TABLE(Id INT, BillingRuleId INT)
	                 DECLARE @PanelRules TABLE(TestId INT, Exclude BIT)

	                 EXECUTE [dbo].[BillingOrder_DeletePendingCharges] @orderIds

	                 CREATE TABLE #TempCharges  ( Id INT,OrderId INT,ChargeId INT,ChargeType INT,  CptCodeId INT NULL, Status INT,TestId INT NULL,OrganismId INT NULL, keepCharge BIT Default(0), NewCharge BIT default(0)  )
	                 INSERT INTO #TempCharges Select Id ,OrderId ,ChargeId ,ChargeType ,  CptCodeId , Status, TestId,OrganismId, keepCharge,0  FROM  [dbo].[BillingOrder_GetCharges] (@orderIds)

                  --- Procesando Billing Rules
                  DECLARE
                    @OrderId INT,
                    @BillTo INT,
	                @BillingSystemStatus INT,
	                @BillingStatus INT,
	                @ChargeType INT,
	                @ChargeId INT,
	                @PrimaryPhysicianId INT,
	                @ClientId INT,
	                @PatientId INT,
	                @mRuleId INT,
	                @Gender NVARCHAR(10),
	                @BirthDay DATETIME,
	                @OrderStatusJob INT,
                    @NonBillable BIT
    

                DECLARE cursor_orders CURSOR
                FOR   SELECT        o.Id, o.BillingInfoType, o.PatientClientId, o.PatientId, o.PatientPrimaryPhysicianId, Patients.Gender, Patients.BirthDate, o.BillingSystemStatus, o.BillingStatus, o.OrderStatusJob, o.NonBillable
                FROM            Orders AS o INNER JOIN
                                         Patients ON o.PatientId = Patients.Id
		                WHERE o.Id IN (SELECT n FROM @orderIds)

	                OPEN cursor_orders;
	                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob, @NonBillable
		                WHILE @@FETCH_STATUS = 0
		                BEGIN
		                    DECLARE 	
			                @BillTypeId int, 
			                @PayerId int,
			                @PhysicianId int

			                IF((SELECT Count(Physician_Id) FROM OrderPhysicians WHERE Order_Id = @OrderId)=1)
			                   SELECT @PhysicianId = Physician_Id FROM OrderPhysicians WHERE Order_Id = @OrderId 
                            ELSE
						       SELECT @PhysicianId = NULL

			                SELECT @BillTypeId = NULL, @PayerId = NULL

			                IF(@BillTo = 0)
					                SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					                WHERE mb.OrderId = @OrderId AND mb.Active = 1 AND pbi1.Active = 1
					                ORDER BY mb.Position asc

                -- TODO: Set parameter values here.
                        DECLARE @RemainingTypeOUT int
                -- TODO: Set parameter values here.
				                IF (@BillingSystemStatus = 0)
				                BEGIN

								                INSERT INTO @InsertedBillingRules
								                EXECUTE [dbo].[BillingOrder_CalculateBillingRules] 
								                   @orderId
								                  ,@PhysicianId
								                  ,@billto
								                  ,@BillTypeId
								                  ,@PayerId
								                  ,@ClientId
								                  ,@PatientId
								                  ,@RemainingTypeOUT OUTPUT
												  ,@NonBillable

				  					                INSERT INTO @ExcludeTests
									                SELECT BillingRuleId FROM @InsertedBillingRules WHERE Id = 0

									                INSERT INTO @ExcludeTestParam
				                                    SELECT ID FROM @ExcludeTests GROUP BY ID
				  
								                  INSERT INTO @PanelRules
								                  EXECUTE [dbo].[BillingOrder_CalculatePanelBillingRule] 
									                   @OrderId
									                  ,@BillTo
									                  ,@BillTypeId
									                  ,@PayerId
									                  ,@ClientId
									                  ,@PatientId
									                  ,@ExcludeTestParam

									                INSERT INTO @ExcludeTests
									                SELECT TestId FROM @PanelRules WHERE Exclude = 1

									                INSERT INTO @IncludeTests
									                SELECT TestId FROM @PanelRules WHERE Exclude = 0

									                INSERT INTO @ExcludeTestParam
									                SELECT ID FROM @ExcludeTests
									                WHERE ID not in (Select n from @ExcludeTestParam)
									                GROUP BY ID

				                EXECUTE [dbo].[BillingOrder_CreateChargeTest] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@ExcludeTestParam
				                  ,@IncludeTests
                                  ,@RemainingTypeOUT
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeTravelFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeProcedure]
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeOrganism] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeSensitivity] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
								  ,@NonBillable

				                 EXECUTE [dbo].[BillingOrder_UpdateDiagnosisRuleCharge] 
					                   @OrderId
					                  ,@Gender
					                  ,@BirthDay
					                  ,@BillTypeId
					                  ,@PayerID
					                  ,@ClientID
				                EXECUTE [dbo].[BillingOrder_UpdateModifierRuleCharge] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId

				                END
				                ELSE IF (@BillingSystemStatus = 1)
				                BEGIN
				                EXECUTE [dbo].[BillingOrder_DeleteBillingRulesCharges] @OrderId

				                 EXECUTE [dbo].[BillingOrder_CreateChargeTestModeManual] 
				                   @OrderId, @BillTo, @NonBillable

				                 EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo, @NonBillable

				                   EXECUTE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo, @NonBillable

				  	                EXECUTE [dbo].[BillingOrder_CreateChargeOrganismManual] 
				                   @OrderId, @BillTo, @NonBillable

				                 EXECUTE [dbo].[BillingOrder_CreateChargeProcedureManual] 
				                   @OrderId, @BillTo, @NonBillable

				                   EXECUTE [dbo].[BillingOrder_CreateChargeSensitivityManual] 
				                   @OrderId, @BillTo, @NonBillable

				                   EXECUTE [dbo].[BillingOrder_UpdateDiagnosisRuleChargeModeManual] 
					                   @OrderId
					                  ,@Gender
					                  ,@BirthDay
					                  ,@BillTypeId
					                  ,@PayerID
					                  ,@ClientID

				                END
				   
	                    DELETE FROM @ExcludeTestParam
	                    DELETE FROM @ExcludeTests
		                DELETE FROM @IncludeTests
		                DELETE FROM @InsertedBillingRules
		                DELETE FROM @PanelRules

		                IF (@OrderStatusJob = 2)
		                BEGIN
				                UPDATE Orders 
		                        SET OrderStatusJob = 3
				                WHERE Id = @OrderId
                        END 



		                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob, @NonBillable
	                END;
                CLOSE cursor_orders;
                DEALLOCATE cursor_orders;

                EXECUTE [dbo].[BillingOrder_DeleteSurPlusCharges]

                DROP TABLE #TempCharges

                END

");
        }
        
        public override void Down()
        {
            Sql(@"
CREATE OR ALTER         PROCEDURE [dbo].[BillingOrder_CalculateCharges]
	                @orderIds IntegerList readonly
                AS
                BEGIN
   
                   SET NOCOUNT ON;
   	                 DECLARE @ExcludeTests TABLE(Id INT)
	                 DECLARE @ExcludeTestParam [dbo].[IntegerList]
	                 DECLARE @IncludeTests [dbo].[IntegerList]
	                 DECLARE @InsertedBillingRules TABLE(Id INT, BillingRuleId INT)
	                 DECLARE @PanelRules TABLE(TestId INT, Exclude BIT)

	                 EXECUTE [dbo].[BillingOrder_DeletePendingCharges] @orderIds

	                 CREATE TABLE #TempCharges  ( Id INT,OrderId INT,ChargeId INT,ChargeType INT,  CptCodeId INT NULL, Status INT,TestId INT NULL,OrganismId INT NULL, keepCharge BIT Default(0), NewCharge BIT default(0)  )
	                 INSERT INTO #TempCharges Select Id ,OrderId ,ChargeId ,ChargeType ,  CptCodeId , Status, TestId,OrganismId, keepCharge,0  FROM  [dbo].[BillingOrder_GetCharges] (@orderIds)

                  --- Procesando Billing Rules
                  DECLARE
                    @OrderId INT,
                    @BillTo INT,
	                @BillingSystemStatus INT,
	                @BillingStatus INT,
	                @ChargeType INT,
	                @ChargeId INT,
	                @PrimaryPhysicianId INT,
	                @ClientId INT,
	                @PatientId INT,
	                @mRuleId INT,
	                @Gender NVARCHAR(10),
	                @BirthDay DATETIME,
	                @OrderStatusJob INT,
                    @NonBillable BIT
    

                DECLARE cursor_orders CURSOR
                FOR   SELECT        o.Id, o.BillingInfoType, o.PatientClientId, o.PatientId, o.PatientPrimaryPhysicianId, Patients.Gender, Patients.BirthDate, o.BillingSystemStatus, o.BillingStatus, o.OrderStatusJob, o.NonBillable
                FROM            Orders AS o INNER JOIN
                                         Patients ON o.PatientId = Patients.Id
		                WHERE o.Id IN (SELECT n FROM @orderIds)

	                OPEN cursor_orders;
	                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob, @NonBillable
		                WHILE @@FETCH_STATUS = 0
		                BEGIN
		                    DECLARE 	
			                @BillTypeId int, 
			                @PayerId int,
			                @PhysicianId int

			                IF((SELECT Count(Physician_Id) FROM OrderPhysicians WHERE Order_Id = @OrderId)=1)
			                   SELECT @PhysicianId = Physician_Id FROM OrderPhysicians WHERE Order_Id = @OrderId 

			                IF(@BillTo = 0)
					                SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					                WHERE mb.OrderId = @OrderId AND mb.Active = 1 AND pbi1.Active = 1
					                ORDER BY mb.Position asc

                -- TODO: Set parameter values here.
                        DECLARE @RemainingTypeOUT int
                -- TODO: Set parameter values here.
				                IF (@BillingSystemStatus = 0)
				                BEGIN

								                INSERT INTO @InsertedBillingRules
								                EXECUTE [dbo].[BillingOrder_CalculateBillingRules] 
								                   @orderId
								                  ,@PhysicianId
								                  ,@billto
								                  ,@BillTypeId
								                  ,@PayerId
								                  ,@ClientId
								                  ,@PatientId
								                  ,@RemainingTypeOUT OUTPUT
												  ,@NonBillable

				  					                INSERT INTO @ExcludeTests
									                SELECT BillingRuleId FROM @InsertedBillingRules WHERE Id = 0

									                INSERT INTO @ExcludeTestParam
				                                    SELECT ID FROM @ExcludeTests GROUP BY ID
				  
								                  INSERT INTO @PanelRules
								                  EXECUTE [dbo].[BillingOrder_CalculatePanelBillingRule] 
									                   @OrderId
									                  ,@BillTo
									                  ,@BillTypeId
									                  ,@PayerId
									                  ,@ClientId
									                  ,@PatientId
									                  ,@ExcludeTestParam

									                INSERT INTO @ExcludeTests
									                SELECT TestId FROM @PanelRules WHERE Exclude = 1

									                INSERT INTO @IncludeTests
									                SELECT TestId FROM @PanelRules WHERE Exclude = 0

									                INSERT INTO @ExcludeTestParam
									                SELECT ID FROM @ExcludeTests
									                WHERE ID not in (Select n from @ExcludeTestParam)
									                GROUP BY ID

				                EXECUTE [dbo].[BillingOrder_CreateChargeTest] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@ExcludeTestParam
				                  ,@IncludeTests
                                  ,@RemainingTypeOUT
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeTravelFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeProcedure]
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeOrganism] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
								  ,@NonBillable

   				                EXECUTE [dbo].[BillingOrder_CreateChargeSensitivity] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
								  ,@NonBillable

				                 EXECUTE [dbo].[BillingOrder_UpdateDiagnosisRuleCharge] 
					                   @OrderId
					                  ,@Gender
					                  ,@BirthDay
					                  ,@BillTypeId
					                  ,@PayerID
					                  ,@ClientID
				                EXECUTE [dbo].[BillingOrder_UpdateModifierRuleCharge] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId

				                END
				                ELSE IF (@BillingSystemStatus = 1)
				                BEGIN
				                EXECUTE [dbo].[BillingOrder_DeleteBillingRulesCharges] @OrderId

				                 EXECUTE [dbo].[BillingOrder_CreateChargeTestModeManual] 
				                   @OrderId, @BillTo, @NonBillable

				                 EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo, @NonBillable

				                   EXECUTE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo, @NonBillable

				  	                EXECUTE [dbo].[BillingOrder_CreateChargeOrganismManual] 
				                   @OrderId, @BillTo, @NonBillable

				                 EXECUTE [dbo].[BillingOrder_CreateChargeProcedureManual] 
				                   @OrderId, @BillTo, @NonBillable

				                   EXECUTE [dbo].[BillingOrder_CreateChargeSensitivityManual] 
				                   @OrderId, @BillTo, @NonBillable

				                   EXECUTE [dbo].[BillingOrder_UpdateDiagnosisRuleChargeModeManual] 
					                   @OrderId
					                  ,@Gender
					                  ,@BirthDay
					                  ,@BillTypeId
					                  ,@PayerID
					                  ,@ClientID

				                END
				   
	                    DELETE FROM @ExcludeTestParam
	                    DELETE FROM @ExcludeTests
		                DELETE FROM @IncludeTests
		                DELETE FROM @InsertedBillingRules
		                DELETE FROM @PanelRules

		                IF (@OrderStatusJob = 2)
		                BEGIN
				                UPDATE Orders 
		                        SET OrderStatusJob = 3
				                WHERE Id = @OrderId
                        END 



		                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob, @NonBillable
	                END;
                CLOSE cursor_orders;
                DEALLOCATE cursor_orders;

                EXECUTE [dbo].[BillingOrder_DeleteSurPlusCharges]

                DROP TABLE #TempCharges

                END

");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202503071737290_Iteration.1.1.8.Fixed_Sp_PhysicianInCharges"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
