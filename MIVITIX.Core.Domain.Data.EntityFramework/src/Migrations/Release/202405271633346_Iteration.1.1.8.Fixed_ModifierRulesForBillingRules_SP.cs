namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118Fixed_ModifierRulesForBillingRules_SP : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata {
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118Fixed_ModifierRulesForBillingRules_SP));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id {
            get { return "202405271633346_Iteration.1.1.8.Fixed_ModifierRulesForBillingRules_SP"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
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
							WHEN @ChargeType = 64 THEN bmr.BillingRuleId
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
					                WHEN @ChargeType = 64 THEN IIF(Exists(SELECT 1 FROM Charges INNER JOIN
                                         BillingRuleCharges ON Charges.Id = BillingRuleCharges.Id INNER JOIN
                                         Orders ON Charges.OrderId = Orders.Id
                                         WHERE (Orders.PatientId = @PatientId) AND (DATEDIFF(DAY,Orders.OrderDate,@OrderDate)<=@AmountDays) AND (BillingRuleCharges.BillingRuleId = @ChargeTypeId) AND (Charges.OrderId <> @OrderId)),1,0)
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
			 Sql(@"
         CREATE OR ALTER         PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @PhysicianId int,
					@NonBillable bit
                AS
                BEGIN
				    DECLARE @ChargeStatus INT
					SET @ChargeStatus = case @NonBillable when 1 then 4 else 1 end
	                /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	                DECLARE @NewChargeIds table(Id   INT );



                DECLARE
	                @TravelFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @TravelFeeUnits INT,
					@M2mPhysicianId INT


                DECLARE cursor_Travel CURSOR

                FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, m2m.BillingUnits, m2m.PhysicianId
                FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
                WHERE        (m2m.OrderId = @OrderId)
	     

                OPEN cursor_Travel;

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId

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
     			  IF (@M2mPhysicianId Is null and @PhysicianId is not null)
	        			  SET @M2mPhysicianId = @PhysicianId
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
						                @M2mPhysicianId,
						                NULL AS [RenderingProviderId],
						                @ChargeStatus,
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

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @TravelFeeId, 8,1,1,1  FROM @NewChargeIds

						                   DELETE FROM @NewChargeIds
						                   DELETE FROM  @CptCodes
				   				                END
				                ELSE 
					                UPDATE #TempCharges  
					                SET KeepCharge = 1
					                WHERE OrderId = @OrderId AND ChargeId = @TravelFeeId AND ChargeType = 8
                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END

");
			 Sql(@"
CREATE OR ALTER           PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @PhysicianId int,
	                @BillTo int,
					@NonBillable bit
                AS
                BEGIN
				   DECLARE @ChargeStatus INT
				   SET @ChargeStatus = case @NonBillable when 1 then 4 else 1 end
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
						                @ChargeStatus,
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

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @TravelFeeId, 8,1,1,1  FROM @NewChargeIds

						                   DELETE FROM @NewChargeIds
						                   DELETE FROM  @CptCodes

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END

");
        }
        
        public override void Down() {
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
			 Sql(@"
         CREATE OR ALTER         PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @PhysicianId int,
					@NonBillable bit
                AS
                BEGIN
				    DECLARE @ChargeStatus INT
					SET @ChargeStatus = case @NonBillable when 1 then 4 else 1 end
	                /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	                DECLARE @NewChargeIds table(Id   INT );



                DECLARE
	                @TravelFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @TravelFeeUnits INT,
					@M2mPhysicianId INT


                DECLARE cursor_Travel CURSOR

                FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, m2m.BillingUnits, m2m.PhysicianId
                FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
                WHERE        (m2m.OrderId = @OrderId)
	     

                OPEN cursor_Travel;

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId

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
     			  IF (@M2mPhysicianId Is null and @PhysicianId is not null)
	        			  SET @M2mPhysicianId = @PhysicianId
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
						                @M2mPhysicianId,
						                NULL AS [RenderingProviderId],
						                @ChargeStatus,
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
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END

");
			 Sql(@"
CREATE OR ALTER           PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @PhysicianId int,
	                @BillTo int,
					@NonBillable bit
                AS
                BEGIN
				   DECLARE @ChargeStatus INT
				   SET @ChargeStatus = case @NonBillable when 1 then 4 else 1 end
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
						                @ChargeStatus,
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
        }
    }
}
