/*
 * Rewrites three billing stored procedures through raw SQL batches: Up installs new bodies and
 * Down reinstalls the earlier ones. BillingOrder_CalculateCharges is the entry point. It creates
 * the #TempCharges working table, walks the requested orders, and calls
 * BillingOrder_CalculateBillingRules and BillingOrder_CreateChargeTest, both of which read and
 * write that temp table and so depend on it already existing. Test ids claimed by billing rules
 * come back as a result set and become exclusions for per-test charges. A remaining-type value
 * comes out through an OUTPUT parameter and sets the status of new test charges.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118Fixed_BillingRules_SP : DbMigration
    {
        public override void Up()
        {
            // Active rules for the bill-to that match payer, client, patient or bill type run
            // highest ID first. Tests that a firing rule claims go into @insertedTests, and later
            // rules skip them: if rule 10 claims tests 5 and 6, rule 7 listing 6 and 8 counts only
            // 8. Type 0 uses the rule's own test list and fires when both bounds are null or
            // From<=count<=To. Type 1 picks tests by type flags, needs both bounds, and sets
            // @RemainingTypeOUT only while it is null. If #TempCharges has no type-64 row for the
            // rule, one charge is created per CPT link and recorded as new. Otherwise that row
            // gets KeepCharge. One (0, TestId) row is returned per claimed test.
            Sql(@"
                    CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CalculateBillingRules]
	                                @orderId int,
	                                @PhysicianId int,
	                                @billto int,
	                                @Billtype int,
	                                @Payer int,
	                                @Client int,
	                                @Patient int,
	                                @RemainingTypeOUT int OUTPUT
	                                
                                AS

                                 DECLARE @tempTests IntegerList
                                --DECLARE @testIds IntegerList 
                                DECLARE @insertedTests TABLE( TestId INT)

	                                DECLARE @NewChargeIds table(
	                                Id     INT
	                                );

                                DECLARE
	                                @Id INT, 
	                                @Type INT,
	                                @From INT,
	                                @To INT,
	                                @BillOnly BIT,
	                                @Microbiology BIT,
	                                @Normal BIT,
	                                @NormalRatio BIT,
	                                @Pathology BIT,
	                                @Toxicology BIT,
	                                @ToxicologyRatio BIT,
	                                @RemainingType INT,
	                                @AllTest BIT


                                DECLARE cursor_billingRule CURSOR
                                FOR Select ID, [Type], [From], [To], BillOnly, Microbiology, Normal, NormalRatio,Pathology,Toxicology, ToxicologyRatio, RemainingType, AllTests  
                                FROM BBillingRules
                                WHERE Active = 1 and Billto = @billto and
                                      (
	                                  (BillTypeId is not null and BillTypeId = @billtype AND PayerId is not null and PayerId = @payer) OR
	                                  (PayerId is not null and PayerId = @payer) OR
	                                  (ClientId is not null and ClientId = @client) OR
	                                  (PatientId is not null and PatientId = @patient) OR
	                                  (BillTypeId is not null and BillTypeId = @billtype and  PayerId is  null)
	                                  )
                                order by ID desc
                                OPEN cursor_billingRule;

                                FETCH NEXT FROM cursor_billingRule INTO
	                                @Id, @Type,@From,@To,@BillOnly,@Microbiology,@Normal,@NormalRatio,@Pathology,@Toxicology,@ToxicologyRatio, @RemainingType, @AllTest ;

                                WHILE @@FETCH_STATUS = 0

	                                BEGIN
		                                DECLARE @TestAmount INT

		                                IF (@Type = 0)
		                                BEGIN

		                                   INSERT INTO @tempTests
		                                   SELECT M2MBillingRuleTest.Test_Id FROM M2MBillingRuleTest INNER JOIN
				                                                 M2MOrderTest ON M2MBillingRuleTest.Test_Id = M2MOrderTest.TestId 
		                                   WHERE  M2MBillingRuleTest.BBillingRule_Id = @Id AND M2MOrderTest.OrderId = @orderId
		                                   AND M2MBillingRuleTest.Test_Id NOT IN (Select TestId FROM @insertedTests )


		                                   SELECT @TestAmount = COUNT(*) FROM @tempTests
		                                   if (EXISTS(SELECT 1 FROM @tempTests) AND (@From IS NOT NULL AND @To IS NOT NULL AND  @To>= @TestAmount AND @From <= @TestAmount)) OR
			                                  (EXISTS(SELECT 1 FROM @tempTests) AND (@From IS  NULL AND @To IS  NULL))
		                                  BEGIN 
				                                   INSERT INTO @insertedTests( TestId)
				                                   SELECT  n FROM @tempTests

				   	                                IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @Id AND t.ChargeType = 64))
						                                BEGIN
						                                   INSERT [dbo].[Charges]
						                                   ([ParentChargeId],
								                                [OrderId],
								                                [OrderingPhysicianId],
								                                [RenderingProviderId],
								                                [Status],
								                                [Price],
								                                [Units],
								                                [Active],
								                                [CreatedDate],
								                                [LastModifiedDate],
								                                [CptCode_Id],
								                                [PriceRule_Id])
								                                OUTPUT INSERTED.Id
								                                INTO @NewChargeIds
								                                SELECT        NULL AS [ParentChargeId],
								                                @orderId AS [OrderId],
								                                @PhysicianId, /* OJO que physician se debe poner, el de la orden */
								                                NULL AS [RenderingProviderId],
								                                1 ,
								                                M2MBillingRuleCptCode.Price,
								                                M2MBillingRuleCptCode.Quantity,
								                                1,
								                                GETDATE(),/* [CreatedDate] */
								                                GETDATE(),  /* [LastModifiedDate] */
								                                M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
								                                NULL /*  [[PriceRule_Id]] */

								                                FROM            BBillingRules AS bbr INNER JOIN
									                                 M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId
									                                 Where  bbr.Id = @Id

						                                   INSERT [dbo].[BillingRuleCharges]
								                                   ([Id],
										                                BillingRuleId)
								                                --OUTPUT INSERTED.BillingRuleId,0
								                                --INTO @insertedTests
								                                SELECT Id, @Id FROM @NewChargeIds
				                                
								                                INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
								                                SELECT Id, @OrderId, @Id, 64,1,1,1  FROM @NewChargeIds
							                                END
							                                ELSE 
								                                UPDATE #TempCharges 
								                                SET KeepCharge = 1
								                                WHERE  OrderId = @OrderId AND ChargeId = @Id AND ChargeType = 64
		                                   END
		                                END
		                                ELSE IF(@Type = 1)
		                                BEGIN

		                                   INSERT INTO @tempTests
		                                   SELECT m2m.TestId FROM M2MOrderTEst m2m INNER JOIN TEsts t ON m2m.testID = t.Id
		                                   WHERE m2m.OrderId = @orderId AND
  		                                ((@BillOnly = 1 AND t.Type = 4) OR
				                                (@Microbiology = 1 AND t.Type = 32) OR
				                                (@Normal = 1 AND t.Type = 1) OR
				                                (@NormalRatio = 1 AND t.Type = 2) OR
				                                (@Pathology = 1 AND t.Type = 256) OR
				                                (@Toxicology = 1 AND t.Type = 64) OR
				                                (@ToxicologyRatio = 1 AND t.Type = 128)) 
				                                 AND m2m.TestId NOT IN  (Select TestId FROM @insertedTests )
				                                SELECT @TestAmount = COUNT(*) FROM @tempTests

				                                if ((@TestAmount > 0) AND (@From IS NOT NULL AND @To IS NOT NULL AND  @To>= @TestAmount AND @From <= @TestAmount))
				                                BEGIN
						                                   INSERT INTO @insertedTests(TestId)
						                                   SELECT  n FROM @tempTests

						                                   IF (@RemainingTypeOUT IS NULL)
								                                  SET @RemainingTypeOUT = @RemainingType

							                                IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @Id AND t.ChargeType = 64))
							                                BEGIN
							                                INSERT [dbo].[Charges]
							                                   ([ParentChargeId],
								                                [OrderId],
								                                [OrderingPhysicianId],
								                                [RenderingProviderId],
								                                [Status],
								                                [Price],
								                                [Units],
								                                [Active],
								                                [CreatedDate],
								                                [LastModifiedDate],
								                                [CptCode_Id],
								                                [PriceRule_Id])
								                                OUTPUT INSERTED.Id
								                                INTO @NewChargeIds
								                                SELECT        NULL AS [ParentChargeId],
								                                @orderId AS [OrderId],
								                                @PhysicianId, /* OJO que physician se debe poner, el de la orden */
								                                NULL AS [RenderingProviderId],
								                                1 ,
								                                M2MBillingRuleCptCode.Price,
								                                M2MBillingRuleCptCode.Quantity,
								                                1,
								                                GETDATE(),/* [CreatedDate] */
								                                GETDATE(),  /* [LastModifiedDate] */
								                                M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
								                                NULL /*  [PriceRule_Id] */
								                                FROM  BBillingRules AS bbr INNER JOIN
									                                 M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId 
									                                 Where  bbr.Id = @Id

						                                   INSERT [dbo].[BillingRuleCharges]
								                                   ([Id],
										                                BillingRuleId)
								                                SELECT Id, @Id FROM @NewChargeIds

								                                INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
								                                SELECT Id, @OrderId, @Id, 64,1,1,1  FROM @NewChargeIds
							                                END
							                                ELSE 
								                                UPDATE #TempCharges 
								                                SET KeepCharge = 1
								                                WHERE  OrderId = @OrderId AND ChargeId = @Id AND ChargeType = 64
				                                END
		                                END


		                                delete from @tempTests
		                                delete from @NewChargeIds


                                FETCH NEXT FROM cursor_billingRule INTO
	                                @Id, @Type,@From,@To,@BillOnly,@Microbiology,@Normal,@NormalRatio,@Pathology,@Toxicology,@ToxicologyRatio, @RemainingType, @AllTest ;
                                END;

                                CLOSE cursor_billingRule;

                                DEALLOCATE cursor_billingRule;

                                SELECT 0, TestId FROM @insertedTests
");

            // Pending charges are deleted first. #TempCharges is then seeded from
            // BillingOrder_GetCharges with KeepCharge and NewCharge at 0. As a local temp table,
            // it is visible to every procedure called below. Only orders with a matching Patients
            // row are walked. The physician is set only when the order has exactly one
            // OrderPhysicians row. With bill-to 0, bill type and payer are read from the active
            // billing entry with the lowest Position. Status 0 merges rule-claimed tests and
            // Exclude=1 panel tests into a de-duplicated exclude list: claims 5,6 plus panel 6,9
            // give 5,6,9. Exclude=0 panel tests go to the include list, and @RemainingTypeOUT is
            // forwarded to CreateChargeTest.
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

            // Charges each order test that is level 0 and not excluded, and each test in the
            // include list whatever its level or exclusion. A @RemainingType of 1 gives new
            // charges status 4; any other value, null included, gives 1. A test that already has a
            // type-1 row in #TempCharges only gets KeepCharge set. Otherwise prices come from
            // BillingOrder_GetCptCodePriceRules. Failing that, they come from the test's CPT links
            // at BillingCptCodes prices, and failing that from Tests.Price with no CPT code and
            // one unit. Each price row becomes a Charges row with BillMode set to the bill-to and
            // the physician taken from the test's M2MOrderTest row. Each charge is linked in
            // TestCharges and recorded in #TempCharges as new.
            Sql(@"
CREATE OR ALTER   PROCEDURE [dbo].[BillingOrder_CreateChargeTest]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @ExcludeTests IntegerList READONLY,
	                @IncludeTests IntegerList READONLY,
					@RemainingType int 
                AS
                BEGIN
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )

	                DECLARE @NewChargeIds table(Id   INT );

                DECLARE
	                @TestId INT,
	                @PhysicianId INT,
					@ChargeStatus INT

					SET @ChargeStatus = case @RemainingType 
										when 1 then 4
										else 1
										end


                DECLARE cursor_test CURSOR

                FOR SELECT
		                m2m.TestId, m2m.PhysicianId 
	                FROM M2MOrderTest m2m
	                WHERE m2m.OrderId = @OrderId AND ((level = 0 AND TestId NOT IN (select n from @ExcludeTests)) OR   (TestId IN (select n from @IncludeTests)))
	                     

                OPEN cursor_test;

                FETCH NEXT FROM cursor_test INTO
	                @TestId, @PhysicianId

                WHILE @@FETCH_STATUS = 0
                BEGIN
				IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TestId AND t.ChargeType = 1))
				BEGIN

                     INSERT INTO @CptCodes (Price_RuleId,CptCodeId,Price,Quantity)
                     SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,1 ,@TestId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
                  BEGIN
                    IF EXISTS(SELECT 1 FROM  M2MBillingCptCodeTest WHERE TestId = @TestId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, mcpt.BillingCptCodeId, cpt.Price,mcpt.Quantity
						FROM  M2MBillingCptCodeTest mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.TestId = @TestId
    				ELSE
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, NULL, t.Price,1
						FROM  Tests t 
						WHERE t.Id = @TestId
                  END

   				                   INSERT INTO [dbo].[Charges]
				                   ([ParentChargeId],
					                [OrderId],
					                [OrderingPhysicianId],
					                [RenderingProviderId],
					                [Status],
					                [Price],
					                [Units],
					                [Active],
					                [CreatedDate],
					                [LastModifiedDate],
					                [CptCode_Id],
					                [PriceRule_Id],
									BillMode)
					                OUTPUT INSERTED.Id
					                INTO @NewChargeIds
					                SELECT        NULL AS [ParentChargeId],
					                @orderId AS [OrderId],
					                @PhysicianId, /* OJO que physician se debe poner, el de la orden */
					                NULL AS [RenderingProviderId],
					                @ChargeStatus ,
					                c.Price,
					                c.Quantity,
					                1,
					                GETDATE(),/* [CreatedDate] */
					                GETDATE(),  /* [LastModifiedDate] */
					                c.CptCodeId, /*  [CptCode_Id] */
					                c.Price_RuleId,
									@BillTo
					                FROM 
					                @CptCodes c

                                   INSERT [dbo].[TestCharges]
						                   ([Id],
							                TestId)
                                   SELECT Id, @TestId FROM @NewChargeIds

								   	INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
									 SELECT Id, @OrderId, @TestId, 1,1,1,1  FROM @NewChargeIds

                   DELETE FROM @NewChargeIds
                   DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @TestId AND ChargeType = 1

                FETCH NEXT FROM cursor_test INTO
	                @TestId, @PhysicianId
                END;

                CLOSE cursor_test;

                DEALLOCATE cursor_test;

                END
");
        }
        
        /// <summary>
        /// Reinstalls the earlier bodies in the same order: CalculateBillingRules,
        /// CalculateCharges, then CreateChargeTest. The restored CalculateCharges calls
        /// CreateChargeTest with eight arguments. That matches the eight-parameter CreateChargeTest
        /// that the last batch restores.
        /// </summary>
        public override void Down()
        {
            // Saves every charge of the order that is linked in BillingRuleCharges. Those Ids are
            // then deleted from BillingRuleCharges, ChargeInsuranceModifiers,
            // ChargeInsuranceDiagnosis and finally Charges, so no earlier rule charge survives
            // this call. Rules are read with no ORDER BY, and tests are not claimed across rules,
            // so one test can count toward several rules. A recreated charge keeps a saved status
            // other than 1 for the same rule and CPT code, or else gets 1: an old status 3 for
            // rule 7, CPT 99 yields 3. Every firing Type 1 rule overwrites @RemainingTypeOUT. The
            // result has a (0, TestId) row per matched test and a (BillingRuleId, 0) row per
            // created charge.
            Sql(@"
                CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CalculateBillingRules]
	                @orderId int,
	                @PhysicianId int,
	                @billto int,
	                @Billtype int,
	                @Payer int,
	                @Client int,
	                @Patient int,
	                @RemainingTypeOUT int OUTPUT
	                
                AS
                DECLARE @BillingRuleCharges TABLE (Id INT,BillingRuleId INT,  CptCodeId INT, StatusId INT, ToDelete BIT)

                 DECLARE @tempTests IntegerList
                --DECLARE @testIds IntegerList 
                DECLARE @insertedBillingRules TABLE(Id INT, BillingRuleId INT)

	                DECLARE @NewChargeIds table(
	                Id     INT
	                );


				                  INSERT INTO @BillingRuleCharges (ID, BillingRuleId, CptCodeId, StatusId )
				                  SELECT c.Id, tc.BillingRuleId, c.CptCode_Id , c.Status FROM Charges AS c INNER JOIN  BillingRuleCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId = @OrderId

				                  DELETE FROM BillingRuleCharges
				                  WHERE Id in (SELECT ID FROM @BillingRuleCharges )

				                  DELETE FROM dbo.ChargeInsuranceModifiers
			                      WHERE Id in (SELECT ID FROM @BillingRuleCharges)

				                DELETE FROM dbo.ChargeInsuranceDiagnosis
			                     WHERE Id in (SELECT ID FROM @BillingRuleCharges)

				                  DELETE FROM Charges
				                  WHERE Id in (SELECT ID FROM @BillingRuleCharges )

                DECLARE
	                @Id INT, 
	                @Type INT,
	                @From INT,
	                @To INT,
	                @BillOnly BIT,
	                @Microbiology BIT,
	                @Normal BIT,
	                @NormalRatio BIT,
	                @Pathology BIT,
	                @Toxicology BIT,
	                @ToxicologyRatio BIT,
	                @RemainingType INT,
	                @AllTest BIT


                DECLARE cursor_billingRule CURSOR
                FOR Select ID, [Type], [From], [To], BillOnly, Microbiology, Normal, NormalRatio,Pathology,Toxicology, ToxicologyRatio, RemainingType, AllTests  
                FROM BBillingRules
                WHERE Active = 1 and Billto = @billto and
                      (
	                  (BillTypeId is not null and BillTypeId = @billtype AND PayerId is not null and PayerId = @payer) OR
	                  (PayerId is not null and PayerId = @payer) OR
	                  (ClientId is not null and ClientId = @client) OR
	                  (PatientId is not null and PatientId = @patient) OR
	                  (BillTypeId is not null and BillTypeId = @billtype and  PayerId is  null)
	                  )

                OPEN cursor_billingRule;

                FETCH NEXT FROM cursor_billingRule INTO
	                @Id, @Type,@From,@To,@BillOnly,@Microbiology,@Normal,@NormalRatio,@Pathology,@Toxicology,@ToxicologyRatio, @RemainingType, @AllTest ;

                WHILE @@FETCH_STATUS = 0

	                BEGIN
	                DECLARE @TestAmount INT

	                IF (@Type = 0)
	                BEGIN

	                   INSERT INTO @tempTests
	                   SELECT M2MBillingRuleTest.Test_Id FROM M2MBillingRuleTest INNER JOIN
                                         M2MOrderTest ON M2MBillingRuleTest.Test_Id = M2MOrderTest.TestId 
	                   WHERE  M2MBillingRuleTest.BBillingRule_Id = @Id AND M2MOrderTest.OrderId = @orderId



	                   SELECT @TestAmount = COUNT(*) FROM @tempTests
	                   if (EXISTS(SELECT 1 FROM @tempTests) AND (@From IS NOT NULL AND @To IS NOT NULL AND  @To>= @TestAmount AND @From <= @TestAmount)) OR
	                      (EXISTS(SELECT 1 FROM @tempTests) AND (@From IS  NULL AND @To IS  NULL))
	                  BEGIN 
	                               INSERT INTO @insertedBillingRules(Id, BillingRuleId)
		                   SELECT 0, n FROM @tempTests


		                   INSERT [dbo].[Charges]
				                   ([ParentChargeId],
					                [OrderId],
					                [OrderingPhysicianId],
					                [RenderingProviderId],
					                [Status],
					                [Price],
					                [Units],
					                [Active],
					                [CreatedDate],
					                [LastModifiedDate],
					                [CptCode_Id],
					                [PriceRule_Id])
					                OUTPUT INSERTED.Id
					                INTO @NewChargeIds
					                SELECT        NULL AS [ParentChargeId],
					                @orderId AS [OrderId],
					                @PhysicianId, /* OJO que physician se debe poner, el de la orden */
					                NULL AS [RenderingProviderId],
					                ISNULL((Select Top 1 StatusId from @BillingRuleCharges where StatusId <> 1 and BillingRuleId = @Id and CptCodeId = M2MBillingRuleCptCode.CptCodeId),1) ,
					                M2MBillingRuleCptCode.Price,
					                M2MBillingRuleCptCode.Quantity,
					                1,
					                GETDATE(),/* [CreatedDate] */
					                GETDATE(),  /* [LastModifiedDate] */
					                M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
					                NULL /*  [[PriceRule_Id]] */

                                    FROM            BBillingRules AS bbr INNER JOIN
                                         M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId
						                 Where  bbr.Id = @Id

                                   INSERT [dbo].[BillingRuleCharges]
						                   ([Id],
							                BillingRuleId)
					                OUTPUT INSERTED.BillingRuleId,0
				                    INTO @insertedBillingRules
                                    SELECT Id, @Id FROM @NewChargeIds
				                

	                   END
	                END
	                ELSE IF(@Type = 1)
	                BEGIN

	                   INSERT INTO @tempTests
	                   SELECT m2m.TestId FROM M2MOrderTEst m2m INNER JOIN TEsts t ON m2m.testID = t.Id
	                   WHERE m2m.OrderId = @orderId AND
  		                ((@BillOnly = 1 AND t.Type = 4) OR
			                (@Microbiology = 1 AND t.Type = 32) OR
			                (@Normal = 1 AND t.Type = 1) OR
			                (@NormalRatio = 1 AND t.Type = 2) OR
			                (@Pathology = 1 AND t.Type = 256) OR
			                (@Toxicology = 1 AND t.Type = 64) OR
			                (@ToxicologyRatio = 1 AND t.Type = 128)) 

			                SELECT @TestAmount = COUNT(*) FROM @tempTests

			                if ((@TestAmount > 0) AND (@From IS NOT NULL AND @To IS NOT NULL AND  @To>= @TestAmount AND @From <= @TestAmount))
			                BEGIN
			                       INSERT INTO @insertedBillingRules(Id,BillingRuleId)
			                   SELECT 0, n FROM @tempTests

			                        SET @RemainingTypeOUT = @RemainingType
				                INSERT [dbo].[Charges]
				                   ([ParentChargeId],
					                [OrderId],
					                [OrderingPhysicianId],
					                [RenderingProviderId],
					                [Status],
					                [Price],
					                [Units],
					                [Active],
					                [CreatedDate],
					                [LastModifiedDate],
					                [CptCode_Id],
					                [PriceRule_Id])
					                OUTPUT INSERTED.Id
					                INTO @NewChargeIds
					                SELECT        NULL AS [ParentChargeId],
					                @orderId AS [OrderId],
					                @PhysicianId, /* OJO que physician se debe poner, el de la orden */
					                NULL AS [RenderingProviderId],
					                ISNULL((Select Top 1 StatusId from @BillingRuleCharges where StatusId <> 1 and BillingRuleId = @Id and CptCodeId = M2MBillingRuleCptCode.CptCodeId),1) ,
					                M2MBillingRuleCptCode.Price,
					                M2MBillingRuleCptCode.Quantity,
					                1,
					                GETDATE(),/* [CreatedDate] */
					                GETDATE(),  /* [LastModifiedDate] */
					                M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
					                NULL /*  [PriceRule_Id] */
                                    FROM  BBillingRules AS bbr INNER JOIN
                                         M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId 
						                 Where  bbr.Id = @Id

                                   INSERT [dbo].[BillingRuleCharges]
						                   ([Id],
							                BillingRuleId)
					                OUTPUT INSERTED.BillingRuleId,0
				                    INTO @insertedBillingRules
                                    SELECT Id, @Id FROM @NewChargeIds
			                        END
	                        END
                            delete from @tempTests
                            delete from @NewChargeIds
                            FETCH NEXT FROM cursor_billingRule INTO
	                            @Id, @Type,@From,@To,@BillOnly,@Microbiology,@Normal,@NormalRatio,@Pathology,@Toxicology,@ToxicologyRatio, @RemainingType, @AllTest ;
                            END;

                            CLOSE cursor_billingRule;

                            DEALLOCATE cursor_billingRule;

                            SELECT Id, BillingRuleId FROM @insertedBillingRules
");

            // Follows the same flow as the Up body, except that CreateChargeTest gets eight
            // arguments, so the @RemainingTypeOUT from CalculateBillingRules is not passed on.
            // Status 1 orders take the manual path: BillingOrder_DeleteBillingRulesCharges removes
            // rule charges and the ModeManual procedures create charges. Any other status runs
            // neither path. Per-order table variables are emptied before the next fetch so
            // exclusions do not carry over to the next order. An order at OrderStatusJob 2 is set
            // to 3. BillingOrder_DeleteSurPlusCharges runs once after the loop, while #TempCharges
            // still exists and before it is dropped.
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

            // Uses the same test selection and price fallback as the Up body, but has no
            // @RemainingType, so every new test charge gets status 1. @NewChargeIds and @CptCodes
            // are cleared after each charged test. Table variables keep their rows across cursor
            // iterations, so leftover rows would otherwise be charged again for the next test.
            Sql(@"
              CREATE OR ALTER   PROCEDURE [dbo].[BillingOrder_CreateChargeTest]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @ExcludeTests IntegerList READONLY,
	                @IncludeTests IntegerList READONLY
                AS
                BEGIN
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	                DECLARE @NewChargeIds table(Id   INT );

                DECLARE
	                @TestId INT,
	                @PhysicianId INT



                DECLARE cursor_test CURSOR

                FOR SELECT
		                m2m.TestId, m2m.PhysicianId 
	                FROM M2MOrderTest m2m
	                WHERE m2m.OrderId = @OrderId AND ((level = 0 AND TestId NOT IN (select n from @ExcludeTests)) OR   (TestId IN (select n from @IncludeTests)))
	                     

                OPEN cursor_test;

                FETCH NEXT FROM cursor_test INTO
	                @TestId, @PhysicianId

                WHILE @@FETCH_STATUS = 0
                BEGIN
				IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TestId AND t.ChargeType = 1))
				BEGIN


                  /*BUscando el Price Rule de ese test */
                     INSERT INTO @CptCodes (Price_RuleId,CptCodeId,Price,Quantity)
                     SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,1 ,@TestId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

                  /*Si no existe buscamos los CTPCode  de ese test */
                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
                  BEGIN
                    IF EXISTS(SELECT 1 FROM  M2MBillingCptCodeTest WHERE TestId = @TestId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, mcpt.BillingCptCodeId, cpt.Price,mcpt.Quantity
						FROM  M2MBillingCptCodeTest mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.TestId = @TestId
    				ELSE
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, NULL, t.Price,1
						FROM  Tests t 
						WHERE t.Id = @TestId
                  END
				                  /*Tenemos que excluir los charges por los cuales ya se billeo */

								  
				                  /*Creando los charges de Tipo Test (PADRE)*/
   				                   INSERT INTO [dbo].[Charges]
				                   ([ParentChargeId],
					                [OrderId],
					                [OrderingPhysicianId],
					                [RenderingProviderId],
					                [Status],
					                [Price],
					                [Units],
					                [Active],
					                [CreatedDate],
					                [LastModifiedDate],
					                [CptCode_Id],
					                [PriceRule_Id],
									BillMode)
					                OUTPUT INSERTED.Id
					                INTO @NewChargeIds
					                SELECT        NULL AS [ParentChargeId],
					                @orderId AS [OrderId],
					                @PhysicianId, /* OJO que physician se debe poner, el de la orden */
					                NULL AS [RenderingProviderId],
					                1 ,
					                c.Price,
					                c.Quantity,
					                1,
					                GETDATE(),/* [CreatedDate] */
					                GETDATE(),  /* [LastModifiedDate] */
					                c.CptCodeId, /*  [CptCode_Id] */
					                c.Price_RuleId,
									@BillTo
					                FROM 
					                @CptCodes c
					                /*Creando los charges de Tipo Test (HIJO - TEST)*/
                                   INSERT [dbo].[TestCharges]
						                   ([Id],
							                TestId)
                                   SELECT Id, @TestId FROM @NewChargeIds

								   	INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
									 SELECT Id, @OrderId, @TestId, 1,1,1,1  FROM @NewChargeIds

                   DELETE FROM @NewChargeIds
                   DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @TestId AND ChargeType = 1

                FETCH NEXT FROM cursor_test INTO
	                @TestId, @PhysicianId
                END;

                CLOSE cursor_test;

                DEALLOCATE cursor_test;

                END

");
        }
    }
}
