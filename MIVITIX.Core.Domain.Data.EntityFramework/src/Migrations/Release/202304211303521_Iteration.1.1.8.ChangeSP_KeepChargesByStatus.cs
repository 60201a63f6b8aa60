/*
 * Replaces two database objects through raw SQL so that charge rows carry a keepCharge flag
 * derived from their status. Up rewrites the BillingOrder_GetCharges table function to compute the
 * flag. It then rewrites BillingOrder_CalculateCharges to copy that flag into the #TempCharges
 * working table instead of a constant 0. Down puts back the versions without the computed flag. In
 * both directions the function is changed first and the procedure second, because the procedure
 * reads from the function.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ChangeSP_KeepChargesByStatus : DbMigration
    {
        /// <summary>
        /// Both Sql calls use CREATE OR ALTER, so Up works whether or not the objects already
        /// exist. The function statement comes first because the procedure's INSERT selects
        /// keepCharge from the function's result, and that column only exists in the new function
        /// shape.
        /// </summary>
        public override void Up()
        {
            // Builds one result table from seven charge link tables. Each is inner-joined to
            // Charges on a shared Id and tagged with a fixed ChargeType: BillingRuleCharges 64,
            // TestCharges 1, AdditionalFeeCharges 2, OrganismCharges 16, ProcedureCharges 4,
            // SensitivityCharges 32, TravelFeeCharges 8. Only charges whose OrderId is in
            // @orderIds and whose Status is not 8 are returned. A charge with a NULL Status is
            // also dropped, because NULL <> 8 is not true. keepCharge is 0 for Status 1, 4 or 32
            // and 1 otherwise; for example, Status 4 gives 0 and Status 2 gives 1.
            Sql(@"CREATE OR ALTER         FUNCTION [dbo].[BillingOrder_GetCharges] (@orderIds IntegerList readonly)
                   RETURNS  @TempCharges  TABLE 
                  (
                     Id INT,OrderId INT,ChargeId INT,ChargeType INT,  CptCodeId INT, Status INT, TestId INT NULL, OrganismId INT NULL, keepCharge BIT
                  ) AS
                BEGIN
                --BillingRule Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge)
				                  SELECT c.Id,c.OrderId, tc.BillingRuleId,64, c.CptCode_Id , c.Status, NULL, NULL, CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END FROM Charges AS c INNER JOIN  BillingRuleCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Test Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.TestId,1, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  TestCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --AdditionalFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.AdditionalFeeId,2, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  AdditionalFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Organism Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.OrganismId,16, c.CptCode_Id , c.Status, TC.TestId, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  OrganismCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Procedure Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.ProcedureId,4, c.CptCode_Id , c.Status, TC.TestId, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  ProcedureCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Sensitivity Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.SensitivityId,32, c.CptCode_Id , c.Status, TC.TestId, TC.OrganismId,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  SensitivityCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                 --TravelFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.TravelFeeId,8, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  TravelFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8

                   RETURN
                END");
            
            // Recalculates charges for every order in @orderIds. It first runs
            // BillingOrder_DeletePendingCharges and then snapshots the remaining charges into
            // #TempCharges, which procedures called later in the same session can see. keepCharge
            // now comes from the function and NewCharge starts at 0. A cursor walks the orders
            // joined to Patients, so an order with no matching patient row is skipped. A physician
            // id is taken only when the order has exactly one OrderPhysicians row. When BillTo is
            // 0, bill type and payer come from the lowest-Position active billing link. After the
            // loop, surplus charges are deleted and the temp table is dropped.
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CalculateCharges]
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
	                @OrderStatusJob INT
    

                DECLARE cursor_orders CURSOR
                FOR   SELECT        o.Id, o.BillingInfoType, o.PatientClientId, o.PatientId, o.PatientPrimaryPhysicianId, Patients.Gender, Patients.BirthDate, o.BillingSystemStatus, o.BillingStatus, o.OrderStatusJob
                FROM            Orders AS o INNER JOIN
                                         Patients ON o.PatientId = Patients.Id
		                WHERE o.Id IN (SELECT n FROM @orderIds)

	                OPEN cursor_orders;
	                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob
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
   				                EXECUTE [dbo].[BillingOrder_CreateChargeTravelFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeProcedure]
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeOrganism] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeSensitivity] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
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
				                   @OrderId, @BillTo

				                 EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo

				                   EXECUTE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo

				  	                EXECUTE [dbo].[BillingOrder_CreateChargeOrganismManual] 
				                   @OrderId, @BillTo

				                 EXECUTE [dbo].[BillingOrder_CreateChargeProcedureManual] 
				                   @OrderId, @BillTo

				                   EXECUTE [dbo].[BillingOrder_CreateChargeSensitivityManual] 
				                   @OrderId, @BillTo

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



		                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob
	                END;
                CLOSE cursor_orders;
                DEALLOCATE cursor_orders;

                EXECUTE [dbo].[BillingOrder_DeleteSurPlusCharges]

                DROP TABLE #TempCharges

                END");
        }
        
        /// <summary>
        /// Uses plain ALTER, so both objects must already exist when rolling back. The function is
        /// reverted first, to a result without keepCharge, and the procedure is then reverted to
        /// stop reading that column.
        /// </summary>
        public override void Down()
        {
            // Returns the same seven groups of charges, with the same ChargeType tags, OrderId
            // filter and Status 8 exclusion as the Up version, but with only eight columns. There
            // is no keepCharge column, so any caller selecting keepCharge from this function fails
            // once this version is in place. The TestId and OrganismId values are still filled
            // only for the organism, procedure and sensitivity groups, matching the Up version,
            // and set to NULL for the other four groups.
            Sql(@"ALTER       FUNCTION [dbo].[BillingOrder_GetCharges] (@orderIds IntegerList readonly)
                   RETURNS  @TempCharges  TABLE 
                  (
                     Id INT,OrderId INT,ChargeId INT,ChargeType INT,  CptCodeId INT, Status INT, TestId INT NULL, OrganismId INT NULL
                  ) AS
                BEGIN
                --BillingRule Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.BillingRuleId,64, c.CptCode_Id , c.Status, NULL,NULL FROM Charges AS c INNER JOIN  BillingRuleCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Test Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.TestId,1, c.CptCode_Id , c.Status, NULL,NULL FROM Charges AS c INNER JOIN  TestCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --AdditionalFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.AdditionalFeeId,2, c.CptCode_Id , c.Status, NULL, NULL FROM Charges AS c INNER JOIN  AdditionalFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Organism Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.OrganismId,16, c.CptCode_Id , c.Status, TC.TestId, NULL FROM Charges AS c INNER JOIN  OrganismCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Procedure Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.ProcedureId,4, c.CptCode_Id , c.Status, TC.TestId, NULL FROM Charges AS c INNER JOIN  ProcedureCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Sensitivity Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.SensitivityId,32, c.CptCode_Id , c.Status, TC.TestId, TC.OrganismId FROM Charges AS c INNER JOIN  SensitivityCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                 --TravelFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId )
				                  SELECT c.Id,c.OrderId, tc.TravelFeeId,8, c.CptCode_Id , c.Status, NULL, NULL FROM Charges AS c INNER JOIN  TravelFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8

                   RETURN
                END");
            
            // Identical in flow to the Up procedure except for the load into #TempCharges. That
            // table still declares keepCharge and NewCharge, but both are filled with the literal
            // 0 because the reverted function no longer supplies keepCharge. Every existing charge
            // therefore starts with keepCharge 0, whatever its status. For example, a charge with
            // Status 2 gets keepCharge 0 here, where Up gave it 1. Order cursor handling, the
            // branches on BillingSystemStatus, per-order clearing of the table variables, the
            // OrderStatusJob 2 to 3 update and the final surplus cleanup are unchanged.
            Sql(@"ALTER       PROCEDURE [dbo].[BillingOrder_CalculateCharges]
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
	                 INSERT INTO #TempCharges Select Id ,OrderId ,ChargeId ,ChargeType ,  CptCodeId , Status, TestId,OrganismId, 0,0  FROM  [dbo].[BillingOrder_GetCharges] (@orderIds)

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
	                @OrderStatusJob INT
    

                DECLARE cursor_orders CURSOR
                FOR   SELECT        o.Id, o.BillingInfoType, o.PatientClientId, o.PatientId, o.PatientPrimaryPhysicianId, Patients.Gender, Patients.BirthDate, o.BillingSystemStatus, o.BillingStatus, o.OrderStatusJob
                FROM            Orders AS o INNER JOIN
                                         Patients ON o.PatientId = Patients.Id
		                WHERE o.Id IN (SELECT n FROM @orderIds)

	                OPEN cursor_orders;
	                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob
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
   				                EXECUTE [dbo].[BillingOrder_CreateChargeTravelFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFee] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
				                  ,@PhysicianId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeProcedure]
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeOrganism] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
   				                EXECUTE [dbo].[BillingOrder_CreateChargeSensitivity] 
				                   @OrderId
				                  ,@BillTo
				                  ,@BillTypeId
				                  ,@PayerId
				                  ,@ClientId
				                  ,@PatientId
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
				                   @OrderId, @BillTo

				                 EXECUTE [dbo].[BillingOrder_CreateChargeAdditionalFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo

				                   EXECUTE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual] 
				                   @OrderId
				                  ,@PhysicianId, @BillTo

				  	                EXECUTE [dbo].[BillingOrder_CreateChargeOrganismManual] 
				                   @OrderId, @BillTo

				                 EXECUTE [dbo].[BillingOrder_CreateChargeProcedureManual] 
				                   @OrderId, @BillTo

				                   EXECUTE [dbo].[BillingOrder_CreateChargeSensitivityManual] 
				                   @OrderId, @BillTo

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



		                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @PrimaryPhysicianId, @Gender, @BirthDay, @BillingSystemStatus, @BillingStatus, @OrderStatusJob
	                END;
                CLOSE cursor_orders;
                DEALLOCATE cursor_orders;

                EXECUTE [dbo].[BillingOrder_DeleteSurPlusCharges]

                DROP TABLE #TempCharges

                END");
        }
    }
}
