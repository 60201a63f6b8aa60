namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118ChangesSP_PermittedDXManualMode : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_UpdateDiagnosisRuleChargeModeManual]
	        -- Add the parameters for the stored procedure here
	        @OrderId INT,
	        @Gender VARCHAR(10),
	        @BirthDay DATETIME,
	        @BillTypeId INT,
	        @PayerID INT,
	        @ClientID INT
        AS
        BEGIN
	         DECLARE @CptCodes TABLE(Id INT, CptCode_Id INT) 
	         INSERT INTO @CptCodes
	         SELECT  Id, CptCode_Id FROM Charges WHERE OrderId = @OrderId AND Status = 1 AND BillMode < 3 AND CptCode_Id IS NOT NULL
	 	         /***/
	         DECLARE @CptCodesIds INTEGERLIST
	         INSERT INTO @CptCodesIds
	         sELECT CptCode_Id FROM @CptCodes 	 GROUP BY CptCode_Id
	         /***/
	         DECLARE @Rules TABLE(Id INT, CptCodeId INT)
	         INSERT INTO @Rules
	         EXECUTE [dbo].[BillingOrder_GetDiagnosisRules] 
	           @OrderId
	          ,@Gender
	          ,@BirthDay
	          ,@BillTypeId
	          ,@PayerID
	          ,@ClientID
	          ,@CptCodesIds

	          IF EXISTS(SELECT 1 FROM @Rules)
	          BEGIN

		        DECLARE
		        @ID INT,
		        @CptCodeId INT

		        DECLARE cursor_charges CURSOR
		        FOR 	 SELECT  ID, CptCode_Id FROM @CptCodes

		        OPEN cursor_charges;
		        FETCH NEXT FROM cursor_charges INTO
			        @ID, @CptCodeId

		        WHILE @@FETCH_STATUS = 0
		        BEGIN
		
		        DECLARE @RuleId INT
		        SET @RuleId = NULL
		        SELECT TOP 1 @RuleId = Id FROM @Rules
		        WHERE CptCodeId = @CptCodeId

		        IF (@RuleId > 0)
		        BEGIN
		        IF ( NOT EXISTS(SELECT 1 FROM [dbo].[ChargeInsuranceDiagnosis] WHERE iD = @ID))
		        BEGIN
				        INSERT INTO [dbo].[ChargeInsuranceDiagnosis]
				           ([Id]
				           ,[PermittedDiagnosis1Id]
				           ,[PermittedDiagnosis2Id]
				           ,[PermittedDiagnosis3Id]
				           ,[PermittedDiagnosis4Id]
				           ,[PermittedDiagnosisRuleId]
				           ,[Active]
				           ,[CreatedDate]
				           ,[LastModifiedDate])
				          VALUES( @ID, NULL, NULL, NULL, NULL,@RuleId, 1, GETDATE(),GETDATE())
				        END
				        ELSE IF (NOT EXISTS(SELECT 1 FROM [dbo].[ChargeInsuranceDiagnosis] WHERE iD = @ID AND PermittedDiagnosisRuleId = @RuleId))
				        BEGIN
				          UPDATE [dbo].[ChargeInsuranceDiagnosis]
				          SET [PermittedDiagnosis1Id] = NULL
				           ,[PermittedDiagnosis2Id] = NULL
				           ,[PermittedDiagnosis3Id] = NULL
				           ,[PermittedDiagnosis4Id] = NULL 
				           ,[PermittedDiagnosisRuleId] = @RuleId
                               WHERE  iD = @ID
				        END
				         END
				         ELSE 
				         DELETE FROM [dbo].[ChargeInsuranceDiagnosis] WHERE iD = @ID

		        FETCH NEXT FROM cursor_charges INTO
			        @ID, @CptCodeId
		        END;

		        CLOSE cursor_charges;

		        DEALLOCATE cursor_charges;

	          END
	          ELSE 
	          DELETE FROM [dbo].[ChargeInsuranceDiagnosis] WHERE ID IN (SELECT ID FROM Charges WHERE OrderId = @OrderId)
            END");
            Sql(@"ALTER     PROCEDURE [dbo].[BillingOrder_UpdateDiagnosisRuleCharge]
	            -- Add the parameters for the stored procedure here
	            @OrderId INT,
	            @Gender VARCHAR(10),
	            @BirthDay DATETIME,
	            @BillTypeId INT,
	            @PayerID INT,
	            @ClientID INT
            AS
            BEGIN
	             DECLARE @Diagnosis TABLE(RuleId INT,Diag1 INT, Diag2 INT, Diag3 INT, Diag4 INT)

	             DECLARE @CptCodes TABLE(Id INT, CptCode_Id INT) 
	             INSERT INTO @CptCodes
	             SELECT  Id, CptCode_Id FROM Charges WHERE OrderId = @OrderId AND Status = 1 AND BillMode < 3 AND CptCode_Id IS NOT NULL

	             /***/
	             DECLARE @CptCodesIds INTEGERLIST
	             INSERT INTO @CptCodesIds
	             sELECT CptCode_Id FROM @CptCodes 	 GROUP BY CptCode_Id
	             /***/
	             DECLARE @Rules TABLE(Id INT, CptCodeId INT)
	             INSERT INTO @Rules
	             EXECUTE [dbo].[BillingOrder_GetDiagnosisRules] 
	               @OrderId
	              ,@Gender
	              ,@BirthDay
	              ,@BillTypeId
	              ,@PayerID
	              ,@ClientID
	              ,@CptCodesIds

	              IF EXISTS(SELECT 1 FROM @Rules)
	              BEGIN

		            DECLARE
		            @ID INT,
		            @CptCodeId INT

		            DECLARE cursor_charges CURSOR
		            FOR 	 SELECT  ID, CptCode_Id FROM @CptCodes


		            OPEN cursor_charges;
		            FETCH NEXT FROM cursor_charges INTO
			            @ID, @CptCodeId

		            WHILE @@FETCH_STATUS = 0
		            BEGIN
		
		            DECLARE @RuleId INT
		            SET @RuleId = NULL
		            SELECT TOP 1 @RuleId = Id FROM @Rules
		            WHERE CptCodeId = @CptCodeId
		            IF (@RuleId > 0)
		            BEGIN

		                if (Exists(SELECT 1 FROM M2MBillingDiagnosisOrders m2m WHERE m2m.OrderId = @OrderId)) 
					                INSERT INTO @Diagnosis
					                SELECT RuleId ,Diag1 , Diag2 , Diag3 , Diag4 FROM [dbo].BillingOrder_GetFormattedDiagnosisRules ( @OrderId  ,@RuleId)
					            ELSE
					                INSERT INTO @Diagnosis
					                VALUES( @RuleId ,NULL , NULL , NULL , NULL)

						            INSERT INTO [dbo].[ChargeInsuranceDiagnosis]
						               ([Id]
						               ,[PermittedDiagnosis1Id]
						               ,[PermittedDiagnosis2Id]
						               ,[PermittedDiagnosis3Id]
						               ,[PermittedDiagnosis4Id]
						               ,[PermittedDiagnosisRuleId]
						               ,[Active]
						               ,[CreatedDate]
						               ,[LastModifiedDate])
						              SELECT @ID, Diag1, Diag2, Diag3, Diag4,@RuleId, 1, GETDATE(),GETDATE()
						              FROM @Diagnosis

  				             DELETE FROM @Diagnosis
				             END

				            FETCH NEXT FROM cursor_charges INTO
					            @ID, @CptCodeId
				            END;

				            CLOSE cursor_charges;
				            DEALLOCATE cursor_charges;
	              END
            END");
            Sql(@"ALTER     PROCEDURE [dbo].[BillingOrder_GetDiagnosisRules]
	            @OrderId INT,
	            @Gender VARCHAR(10),
	            @BirdDay DATETIME,
	            @BillTypeId INT,
	            @PayerID INT,
	            @ClientID INT,
	            @CptCodeIds INTEGERLIST READONLY
            AS
            BEGIN

	            SET NOCOUNT ON;
	            DECLARE @CurrentGender INT
	            SET @CurrentGender = CASE WHEN @Gender = 'MALE' THEN 1 WHEN @Gender = 'FEMALE'  THEN 2 ELSE 4 END

	            SELECT r.Id, r.CptCodeId FROM BillingPermittedDiagnosis r
	            WHERE r.Active = 1 AND 
	            ((r.Gender & @CurrentGender) = @CurrentGender) AND 
	            r.CptCodeId IN (SELECT n FROM @CptCodeIds)  AND
	            (R.AllBillTypes = 1	OR (r.AllBillTypes = 0 AND Exists(SELECT 1 FROM M2MBillingPermittedDiagnosisBillType rbt WHERE rbt.BillingPermittedDiagnosis_Id = r.Id AND rbt.BillingBillType_Id = @BillTypeId))) AND
	            (R.AllPayers = 1	OR (r.AllPayers = 0 AND Exists(SELECT 1 FROM M2MBillingPermittedDiagnosisPayer rpy WHERE rpy.BillingPermittedDiagnosis_Id = r.Id AND rpy.BillingPayer_Id = @PAyerID))) AND
	            (R.AllClients = 1	OR (r.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingPermittedDiagnosisClient rc WHERE rc.BillingPermittedDiagnosis_Id = r.Id AND rc.Client_Id = @ClientID))) AND
	            Exists(SELECT 1 FROM M2MBillingPermittedDiagnosisBillingDiagnosis m2m WHERE m2m.BillingPermittedDiagnosisId = R.Id)
	            ORDER BY r.Id desc

            END");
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

		                SET @PhysicianId = NULL
		                IF((SELECT Count(Physician_Id) FROM OrderPhysicians WHERE Order_Id = @OrderId)=1)
		                   SELECT @PhysicianId = Physician_Id FROM OrderPhysicians WHERE Order_Id = @OrderId 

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
            Sql(@"ALTER         PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @PhysicianId int,
	                @BillTo int
                AS
                BEGIN
	                /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT, ToInsert BIT  )
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	                DECLARE @NewChargeIds table(Id   INT );

                DECLARE
	                @TravelFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @TravelFeeUnits int


                DECLARE cursor_Travel CURSOR

                FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, m2m.BillingUnits
                FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
                WHERE        (m2m.OrderId = @OrderId)
	     

                OPEN cursor_Travel;

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits

                WHILE @@FETCH_STATUS = 0
                BEGIN

                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
                    VALUES(NULL,@CPTCodeId, IIF(@Price IS NULL , 0,@Price),@TravelFeeUnits , CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @TravelFeeId AND  T.ChargeType = 8 AND (@CPTCodeId is null Or T.CptCodeId = @CPTCodeId)) THEN 0 ELSE 1 END)

	
                                        Update #TempCharges 
						                SET KeepCharge = 1
						                WHERE  Id IN ( SELECT t.Id FROM #TempCharges t INNER JOIN @CptCodes cpt ON  t.CptCodeId = cpt.CptCodeId OR (t.CptCodeId IS null AND cpt.CptCodeId IS null)  WHERE  t.OrderId = @OrderId AND t.ChargeId = @TravelFeeId AND t.ChargeType = 8  ) 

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
					                @PhysicianId, 
					                NULL AS [RenderingProviderId],
					                1,
					                c.Price,
					                c.Quantity,
					                1,
					                GETDATE(),/* [CreatedDate] */
					                GETDATE(),  /* [LastModifiedDate] */
					                c.CptCodeId, /*  [CptCode_Id] */
					                c.Price_RuleId, /*  [[PriceRule_Id]] */
					                @BillTo
					                FROM 
					                @CptCodes c
					                WHERE C.ToInsert = 1
					                /*Creando los charges de Tipo Test (HIJO - TEST)*/
                                   INSERT [dbo].[TravelFeeCharges]
						                   ([Id],
							                TravelFeeId)
                                    SELECT Id, @TravelFeeId FROM @NewChargeIds

				                   DELETE FROM @NewChargeIds
				                   DELETE FROM  @CptCodes

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END
                ");
            Sql(@"ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @PhysicianId int
                AS
                BEGIN

	                /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	                DECLARE @NewChargeIds table(Id   INT );



                DECLARE
	                @TravelFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @TravelFeeUnits int


                DECLARE cursor_Travel CURSOR

                FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, m2m.BillingUnits
                FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
                WHERE        (m2m.OrderId = @OrderId)
	     

                OPEN cursor_Travel;

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits

                WHILE @@FETCH_STATUS = 0
                BEGIN
	                IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TravelFeeId AND t.ChargeType = 8))
	                BEGIN
                  /*BUscando el Price Rule de ese test */

		                    INSERT INTO @CptCodes
		                SELECT Price_RuleId,CptCodeId,Price,(Quantity * @TravelFeeUnits) FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,8 ,@TravelFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

                  /*Si no existe buscamos los CTPCode  de ese test */
                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
                  BEGIN
                  -- El price se llama del lugar correcto??
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    VALUES(NULL,@CPTCodeId, IIF(@Price IS NULL , 0,@Price),@TravelFeeUnits)
                  END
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
					                @PhysicianId,
					                NULL AS [RenderingProviderId],
					                1,
					                c.Price,
					                c.Quantity,
					                1,
					                GETDATE(),/* [CreatedDate] */
					                GETDATE(),  /* [LastModifiedDate] */
					                c.CptCodeId, /*  [CptCode_Id] */
					                c.Price_RuleId, /*  [[PriceRule_Id]] */
					                @BillTo
					                FROM 
					                @CptCodes c
					                /*Creando los charges de Tipo Test (HIJO - TEST)*/
                                   INSERT [dbo].[TravelFeeCharges]
						                   ([Id],
							                TravelFeeId)
                                    SELECT Id, @TravelFeeId FROM @NewChargeIds

				                   DELETE FROM @NewChargeIds
				                   DELETE FROM  @CptCodes
				   				                END
				                ELSE 
					                UPDATE #TempCharges  
					                SET KeepCharge = 1
					                WHERE OrderId = @OrderId AND ChargeId = @TravelFeeId AND ChargeType = 8
                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END");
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
            Sql(@"CREATE OR ALTER     FUNCTION [dbo].[BillingOrder_GetCptCodePriceRules] (    @BillTo int,
	                @ChargeType int,
	                @ChargeId int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int)
                   RETURNS  @CptCodes  TABLE 
                  (
                      Price_RuleId INT,
	                  CptCodeId INT,
	                  Price DECIMAL(18,2),
	                  Quantity INT
                  ) AS
                BEGIN
                INSERT @CptCodes (Price_RuleId, CptCodeId,Price, Quantity)
                SELECT  priceRule.Id, cpt.CptCodeId, cpt.Price, cpt.QuantitY
                FROM            BillingPriceRules AS priceRule INNER JOIN
                                         M2MBillingPriceRuleCptCode AS cpt ON priceRule.Id = cpt.BillingPriceRuleId INNER JOIN
                                         BillingCptCodes ON cpt.CptCodeId = BillingCptCodes.Id
                WHERE priceRule.Id in
				(
                SELECT TOP 1 bpr.Id  FROM BillingPriceRules AS bpr 
	                WHERE bpr.Active = 1 And bpr.EffectiveDate <= GETDATE()  AND
		                  ((bpr.BillToInsurance = 1 AND @BillTo = 0) OR
		                  (bpr.BillToClient = 1 AND @BillTo = 1) OR
		                  (bpr.BillToPatient = 1 AND @BillTo = 2)) AND
		                  (@ChargeId =
		                   CASE WHEN @ChargeType = 1 THEN bpr.TestId 
		                        WHEN @ChargeType = 2 THEN bpr.AdditionalFeeId 
			                WHEN @ChargeType = 4 THEN bpr.ProcedureId 
			                WHEN @ChargeType = 8 THEN bpr.TravelFeeId
			                WHEN @ChargeType = 16 THEN  bpr.OrganismId
			                WHEN @ChargeType = 32 THEN bpr.SensitivityId
			                ELSE bpr.TestId END)  AND  (((bpr.BillToInsurance = 1 AND @BillTo = 0) and
			                (bpr.AllBillTypes = 1	OR (bpr.AllBillTypes = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRuleBillType rbt WHERE rbt.BillingPriceRule_Id = bpr.Id AND rbt.BillingBillType_Id = @BillTypeId))) and
			                (bpr.AllPayers = 1	OR (bpr.AllPayers = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRulePayer rpy WHERE rpy.BillingPriceRule_Id = bpr.Id AND rpy.BillingPayer_Id = @PAyerID))) and
			                (bpr.AllClients = 1	OR (bpr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRuleClient rc WHERE rc.BillingPriceRule_Id = bpr.Id AND rc.Client_Id = @ClientID))) and
			                (bpr.AllPatients = 1	OR (bpr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRulePatient rp WHERE rp.BillingPriceRule_Id = bpr.Id AND rp.Patient_Id = @PatientId)))) OR
			                ((bpr.BillToClient = 1 AND @BillTo = 1) and
			                (bpr.AllClients = 1	OR (bpr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRuleClient rc WHERE rc.BillingPriceRule_Id = bpr.Id AND rc.Client_Id = @ClientID))) and
			                (bpr.AllPatients = 1	OR (bpr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRulePatient rp WHERE rp.BillingPriceRule_Id = bpr.Id AND rp.Patient_Id = @PatientId)))) OR
			                ((bpr.BillToPatient = 1 AND @BillTo = 2) and
			                (bpr.AllClients = 1	OR (bpr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRuleClient rc WHERE rc.BillingPriceRule_Id = bpr.Id AND rc.Client_Id = @ClientID))) and
			                (bpr.AllPatients = 1	OR (bpr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRulePatient rp WHERE rp.BillingPriceRule_Id = bpr.Id AND rp.Patient_Id = @PatientId)))))
			                order by bpr.Id desc
				)
                   RETURN
                END");
            Sql(@"CREATE OR ALTER       PROCEDURE  [dbo].[BillingOrder_DeletePendingCharges]
	                -- Add the parameters for the stored procedure here
	                @orderIds IntegerList readonly
                AS
                BEGIN
	                -- SET NOCOUNT ON added to prevent extra result sets from
	                -- interfering with SELECT statements.
	                SET NOCOUNT ON;

		                 DECLARE @ChargesIds INTEGERLIST
		                 INSERT INTO @ChargesIds
		                 SELECT Charges.Id FROM dbo.Charges INNER JOIN Orders ON Orders.Id = Charges.OrderId
	                         WHERE (Charges.Status = 0 OR Charges.Status = 1) AND  OrderId in (Select n  FROM @orderIds)  AND Orders.BillingSystemStatus = 0 AND Charges.BillMode < 3

		                 DELETE FROM dbo.ChargeInsuranceDiagnosis
		                 WHERE Id in (SELECT n FROM @ChargesIds)

		                 DELETE FROM dbo.ChargeInsuranceModifiers
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.BillingRuleCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.TestCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

						 DELETE FROM dbo.AdditionalFeeCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

						 DELETE FROM dbo.ProcedureCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.OrganismCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.SensitivityCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.TravelFeeCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

		                 DELETE FROM dbo.Charges
		                 WHERE Id in (SELECT n FROM @ChargesIds)
                END");
            Sql(@"CREATE OR ALTER           PROCEDURE  [dbo].[BillingOrder_DeleteSurPlusCharges]
	                -- Add the parameters for the stored procedure here
                AS
                BEGIN
	                -- SET NOCOUNT ON added to prevent extra result sets from
	                -- interfering with SELECT statements.
	                SET NOCOUNT ON;

                    -- Insert statements for procedure here
		                 DECLARE @ChargesIds INTEGERLIST
		                 INSERT INTO @ChargesIds
		                 SELECT Id FROM #TempCharges
	                         WHERE KeepCharge = 0


		                 DELETE FROM dbo.ChargeInsuranceDiagnosis
		                 WHERE Id in (SELECT n FROM @ChargesIds)

		                 DELETE FROM dbo.ChargeInsuranceModifiers
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.BillingRuleCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.TestCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

						 DELETE FROM dbo.AdditionalFeeCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

						 DELETE FROM dbo.ProcedureCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.OrganismCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.SensitivityCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

  		                 DELETE FROM dbo.TravelFeeCharges
		                 WHERE Id in (SELECT n FROM @ChargesIds)

						 DELETE FROM BillingPerDiemCharges
						 WHERE ChargeId in (SELECT n FROM @ChargesIds)

		                 DELETE FROM dbo.Charges
		                 WHERE Id in (SELECT n FROM @ChargesIds)
                END");
        }
        
        public override void Down()
        {
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202207011438161_Iteration.1.1.8.ChangesSP_PermittedDXManualMode"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118ChangesSP_PermittedDXManualMode));
    }
}
