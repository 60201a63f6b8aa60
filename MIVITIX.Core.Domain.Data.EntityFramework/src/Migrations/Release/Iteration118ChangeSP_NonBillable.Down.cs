/*
 * Rolls the database back by redefining a set of billing stored procedures and the procedure that
 * drives them, each sent as one SQL batch through DbMigration.Sql. BillingOrder_CalculateCharges
 * calls BillingOrder_DeletePendingCharges, loads the orders' existing charges into the temp table
 * #TempCharges, and then, for each order, calls either the automatic charge creators (price rules
 * first, then CPT code links) or the manual ones (no price rules). The creators read #TempCharges
 * to skip or keep charges that already exist. They insert new Charges rows, each with a child row
 * that shares its Id, and most of them append the new charges back to #TempCharges. None of the
 * creators creates #TempCharges, so the caller must create it before any of them runs.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    using System.Linq;

    public sealed partial class Iteration118ChangeSP_NonBillable : DbMigration
    {
        /// <summary>
        /// Runs when the migration is rolled back. The batches only define procedures, so no
        /// billing work runs here. CREATE OR ALTER lets the create batches succeed whether or not
        /// each procedure already exists. The last batch uses plain ALTER, so
        /// BillingOrder_CalculateCharges must already exist. Passing false to Sql keeps each batch
        /// inside the migration's transaction instead of running it outside.
        /// </summary>
        public override void Down()
        {
            // Automatic travel-fee charges for one order. The cursor yields one row per travel fee
            // linked to the order. The LEFT JOIN keeps fees whose CPT code has no BillingCptCodes
            // row, which leaves @Price NULL. A fee that already has a ChargeType 8 row in
            // #TempCharges only gets KeepCharge set. Otherwise price rules come first. When
            // BillingOrder_GetCptCodePriceRules returns nothing, a single fallback row uses the
            // fee's own CPT code, quantity 1, and a price of 0 when it is NULL. Each @CptCodes row
            // becomes one Charges row, and OUTPUT INTO @NewChargeIds carries the new Ids into
            // TravelFeeCharges.
            Sql(@"

-- =============================================
-- Author:		Sam Sample
-- Create date: 2021 - 03 - 09
-- Creando los Charges de Travel Fee
-- =============================================
CREATE OR ALTER   PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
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
	@Price DECIMAL (18,2)


DECLARE cursor_Travel CURSOR

FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price
FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Travel;

FETCH NEXT FROM cursor_Travel INTO
	@TravelFeeId, @CPTCodeId, @Price

WHILE @@FETCH_STATUS = 0
BEGIN
	IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TravelFeeId AND t.ChargeType = 8))
	BEGIN
  /*BUscando el Price Rule de ese test */

				    INSERT INTO @CptCodes
					SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,8 ,@TravelFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

  /*Si no existe buscamos los CTPCode  de ese test */
  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
  BEGIN
  -- El price se llama del lugar correcto??
    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
    VALUES(NULL,@CPTCodeId, IIF(@Price IS NULL , 0,@Price),1)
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
					@PhysicianId, /* OJO que physician se debe poner, el de la orden */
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
	@TravelFeeId, @CPTCodeId, @Price
END;

CLOSE cursor_Travel;

DEALLOCATE cursor_Travel;

END

", false);
            // Manual-mode travel-fee charges with no price-rule lookup, so PriceRule_Id stays
            // NULL. For each linked fee it stages one row, priced from BillingCptCodes or 0 when
            // that price is NULL. ToInsert is 0 when #TempCharges already holds a ChargeType 8 row
            // for this fee with the same CPT code. Existing matching rows then get KeepCharge 1.
            // The join counts two NULL CPT codes as a match because NULL = NULL is not true in
            // SQL. Only ToInsert = 1 rows reach Charges. Example: fee 5 with CPT 12 already in
            // #TempCharges stages ToInsert 0, so no charge is added and the old row is kept.
            Sql(@"-- =============================================
-- Author:		Sam Sample
-- Create date: 2021 - 03 - 09
-- Creando los Charges de Travel Fee
-- =============================================
CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFeeModeManual]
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
	@Price DECIMAL (18,2)


DECLARE cursor_Travel CURSOR

FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price
FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Travel;

FETCH NEXT FROM cursor_Travel INTO
	@TravelFeeId, @CPTCodeId, @Price

WHILE @@FETCH_STATUS = 0
BEGIN
  /*BUscando el Price Rule de ese test */

  -- El price se llama del lugar correcto??
    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
    VALUES(NULL,@CPTCodeId, IIF(@Price IS NULL , 0,@Price),1 , CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @TravelFeeId AND  T.ChargeType = 8 AND T.CptCodeId = @CPTCodeId) THEN 0 ELSE 1 END)

	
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
					@PhysicianId, /* OJO que physician se debe poner, el de la orden */
					NULL AS [RenderingProviderId],
					1,--ISNULL((Select Top 1 StatusId from @TravelFeeCharges where StatusId <> 1 and travelfeeId = @TravelFeeId and CptCodeId = c.CptCodeId),1) ,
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
	@TravelFeeId, @CPTCodeId, @Price
END;

CLOSE cursor_Travel;

DEALLOCATE cursor_Travel;


END

", false);
            // Automatic additional-fee charges, with one cursor row per fee linked through
            // M2MBillingAditionalFeeOrder. A fee that already has a ChargeType 2 row in
            // #TempCharges only has its rows kept. Otherwise three sources are tried in order.
            // First come price rules. Next come the fee's CPT code links, using the catalog price
            // and the link's quantity. Last is one placeholder row with a NULL CPT code, price 0
            // and quantity 1, so a fee with no pricing still yields a charge. New Ids go to
            // AdditionalFeeCharges and into #TempCharges with KeepCharge and NewCharge 1. A
            // repeated fee Id later in the cursor therefore takes the keep branch.
            Sql(@"
CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFee]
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
	            @AdditionalFeeId INT


            DECLARE cursor_Additional CURSOR

            FOR SELECT
		            m2m.AditionalFeeId
	            FROM M2MBillingAditionalFeeOrder m2m
	            WHERE m2m.OrderId = @OrderId 
	                 

            OPEN cursor_Additional;

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId

            WHILE @@FETCH_STATUS = 0
            BEGIN

			IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @AdditionalFeeId AND t.ChargeType = 2))
				BEGIN
              /*BUscando el Price Rule de ese test */

				  INSERT INTO @CptCodes
				  SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,2 ,@AdditionalFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)
              /*Si no existe buscamos los CTPCode  de ese test */
              IF NOT EXISTS(SELECT 1 FROM @CptCodes)
              BEGIN
					IF EXISTS(SELECT 1 FROM  M2MBillingAditionalFeeCptCode WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity
						FROM  M2MBillingAditionalFeeCptCode mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId
				  ELSE
			      		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT NULL, NULL,  0, 1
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
								[BillMode])
					            OUTPUT INSERTED.Id
					            INTO @NewChargeIds
					            SELECT        NULL AS [ParentChargeId],
					            @orderId AS [OrderId],
					            @PhysicianId, /* OJO que physician se debe poner, el de la orden */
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
                               INSERT [dbo].[AdditionalFeeCharges]
					               ([Id],
						            AdditionalFeeId)

                               SELECT id, @AdditionalFeeId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @AdditionalFeeId, 2,1,1,1  FROM @NewChargeIds


			 	               DELETE FROM @NewChargeIds
			 	               DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @AdditionalFeeId AND ChargeType = 2

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId
            END;

            CLOSE cursor_Additional;

            DEALLOCATE cursor_Additional;

            END

", false);
            // Manual-mode additional-fee charges, built only from the fee's CPT code links, or
            // from a NULL-CPT placeholder at price 0 when the fee has no links. ToInsert is 0 for
            // each staged CPT code that #TempCharges already holds for this order, fee and
            // ChargeType 2, so that code is not charged again. The KeepCharge update runs before
            // the insert and marks those existing rows. Rows inserted here enter #TempCharges with
            // KeepCharge 1 directly. Example: a fee linked to CPT 7 and CPT 9, with only 7 already
            // present, yields one new Charges row for 9 and keeps the existing row for 7.
            Sql(@"CREATE OR ALTER   PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFeeModeManual]
	            -- Add the parameters for the stored procedure here
	            @OrderId int,
	            @PhysicianId int,
				@BillTo int
            AS
            BEGIN
	            /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT,  ToInsert BIT   )
	            /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	            DECLARE @NewChargeIds table(Id   INT );


            DECLARE
	            @AdditionalFeeId INT


            DECLARE cursor_Additional CURSOR

            FOR SELECT
		            m2m.AditionalFeeId
	            FROM M2MBillingAditionalFeeOrder m2m
	            WHERE m2m.OrderId = @OrderId 
	                 

            OPEN cursor_Additional;

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId

            WHILE @@FETCH_STATUS = 0
            BEGIN


					IF EXISTS(SELECT 1 FROM  M2MBillingAditionalFeeCptCode WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
						SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity,  CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @AdditionalFeeId AND  T.ChargeType = 2 AND T.CptCodeId = mcpt.BillingCptCodeId) THEN 0 ELSE 1 END
						FROM  M2MBillingAditionalFeeCptCode mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId
				  ELSE
			      		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToINsert)
						SELECT NULL, NULL,  0, 1, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE  T.OrderId = @OrderId AND T.ChargeId = @AdditionalFeeId AND T.ChargeType = 2 AND CptCodeId IS NULL) THEN 0 ELSE 1 END

                        Update #TempCharges 
						SET KeepCharge = 1
						WHERE  Id IN ( SELECT t.Id FROM #TempCharges t INNER JOIN @CptCodes cpt ON  t.CptCodeId = cpt.CptCodeId OR (t.CptCodeId IS null AND cpt.CptCodeId IS null)  WHERE  t.OrderId = @OrderId AND t.ChargeId = @AdditionalFeeId AND t.ChargeType = 2  )  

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
								[BillMode])
					            OUTPUT INSERTED.Id
					            INTO @NewChargeIds
					            SELECT        NULL AS [ParentChargeId],
					            @orderId AS [OrderId],
					            @PhysicianId, /* OJO que physician se debe poner, el de la orden */
					            NULL AS [RenderingProviderId],
					            1,--ISNULL((Select Top 1 StatusId from @AdditionalFeeCharges where StatusId <> 1 and AdditionalFeeId = @AdditionalFeeId and CptCodeId = c.CptCodeId),1) ,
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
								where c.ToInsert = 1
					            /*Creando los charges de Tipo Test (HIJO - TEST)*/
                               INSERT [dbo].[AdditionalFeeCharges]
					               ([Id],
						            AdditionalFeeId)

                               SELECT id, @AdditionalFeeId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @AdditionalFeeId, 2,1,1,1  FROM @NewChargeIds

			 	               DELETE FROM @NewChargeIds
			 	               DELETE FROM  @CptCodes

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId
            END;

            CLOSE cursor_Additional;

            DEALLOCATE cursor_Additional;


            END

", false);
            // Automatic sensitivity charges. The cursor joins the order's tests to their
            // microbiology final results, which share the M2MOrderTest Id, then to each reported
            // organism, and through the organism's antibiotic groups to their sensitivities. This
            // gives one row per test, organism and sensitivity path, with the physician taken from
            // the order test. The existence check is keyed on sensitivity, organism and test, so
            // the same sensitivity under two organisms is charged separately. Price rules use
            // charge type 32. The fallback is the sensitivity's CPT code at catalog price and
            // quantity 1, or else a NULL-CPT row at price 0. Each new Charges Id gets a
            // SensitivityCharges child holding the sensitivity, organism and test.
            Sql(@"
CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeSensitivity]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int
AS
BEGIN
		/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT );


DECLARE
	@TestId INT,
	@PhysicianId INT,
	@OrganismId INT,
	@SensitivityId INT



DECLARE cursor_Sensitivity CURSOR

FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MOrganismMicrobiologyFinalResult.OrganismId, M2MAntibioticGroupSensitivity.SensitivityId
FROM            M2MOrderTest AS m2m INNER JOIN
                         MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id INNER JOIN
                         M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId INNER JOIN
                         Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id INNER JOIN
                         AntibioticGroupOrganism ON Organism.Id = AntibioticGroupOrganism.Organism_Id INNER JOIN
                         AntibioticGroups ON AntibioticGroupOrganism.AntibioticGroup_Id = AntibioticGroups.Id INNER JOIN
                         M2MAntibioticGroupSensitivity ON AntibioticGroups.Id = M2MAntibioticGroupSensitivity.AntibioticGroupId
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Sensitivity;

FETCH NEXT FROM cursor_Sensitivity INTO
	@TestId, @PhysicianId, @OrganismId, @SensitivityId

WHILE @@FETCH_STATUS = 0
BEGIN
	IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @SensitivityId AND t.OrganismId = @OrganismId  AND t.TestId = @TestId AND t.ChargeType = 32))
	BEGIN
  /*BUscando el Price Rule de ese Sensitivity */

				  INSERT INTO @CptCodes
				  SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,32 ,@SensitivityId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

  /*Si no existe buscamos los CTPCode  de ese Sensitivity */
  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
  BEGIN
       IF EXISTS(SELECT 1 FROM  BillingSensitivities mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id  WHERE mcpt.Id = @SensitivityId)
  -- El price se llama del lugar correcto??
    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
    SELECT nULL, mcpt.CptCodeId,  cpt.Price, 1
    FROM  BillingSensitivities mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id
    WHERE mcpt.Id = @SensitivityId
	ELSE
	   	INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
		SELECT nULL, NULL, 0,1
  END


				  /*Creando los charges de Tipo Sensitivity (PADRE)*/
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
					c.Price_RuleId, /*  [[PriceRule_Id]] */
					@BillTo
					FROM 
					@CptCodes c
					/*Creando los charges de Tipo Sensitivity (HIJO - Sensitivity)*/
                   INSERT [dbo].[SensitivityCharges]
						   ([Id],
							SensitivityId,OrganismId,TestId)

                   SELECT id, @SensitivityId, @OrganismId, @TestId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @SensitivityId, 32,1,1,1  FROM @NewChargeIds

   				   DELETE FROM @NewChargeIds
				   DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE  OrderId = @OrderId AND ChargeId = @SensitivityId AND OrganismId = @OrganismId  AND TestId = @TestId AND ChargeType = 32

FETCH NEXT FROM cursor_Sensitivity INTO
	@TestId, @PhysicianId, @OrganismId, @SensitivityId
END;

CLOSE cursor_Sensitivity;

DEALLOCATE cursor_Sensitivity;


END

", false);
            // Manual-mode sensitivity charges over the same cursor as the automatic procedure,
            // without price rules. The staged row uses the sensitivity's CPT code and catalog
            // price at quantity 1. When the sensitivity has no CPT code that exists in
            // BillingCptCodes, it uses a NULL-CPT row at price 0 instead. ToInsert and the
            // KeepCharge update both match on order, sensitivity, organism, test, ChargeType 32
            // and CPT code. A charge is therefore reused only under the same organism and test.
            // New Ids are written to SensitivityCharges with the three keys and appended to
            // #TempCharges.
            Sql(@"
CREATE OR ALTER           PROCEDURE [dbo].[BillingOrder_CreateChargeSensitivityManual]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo INT
AS
BEGIN
		/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT , ToInsert BIT )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT );








DECLARE
	@TestId INT,
	@PhysicianId INT,
	@OrganismId INT,
	@SensitivityId INT



DECLARE cursor_Sensitivity CURSOR

FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MOrganismMicrobiologyFinalResult.OrganismId, M2MAntibioticGroupSensitivity.SensitivityId
FROM            M2MOrderTest AS m2m INNER JOIN
                         MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id INNER JOIN
                         M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId INNER JOIN
                         Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id INNER JOIN
                         AntibioticGroupOrganism ON Organism.Id = AntibioticGroupOrganism.Organism_Id INNER JOIN
                         AntibioticGroups ON AntibioticGroupOrganism.AntibioticGroup_Id = AntibioticGroups.Id INNER JOIN
                         M2MAntibioticGroupSensitivity ON AntibioticGroups.Id = M2MAntibioticGroupSensitivity.AntibioticGroupId
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Sensitivity;

FETCH NEXT FROM cursor_Sensitivity INTO
	@TestId, @PhysicianId, @OrganismId, @SensitivityId

WHILE @@FETCH_STATUS = 0
BEGIN


       IF EXISTS(SELECT 1 FROM  BillingSensitivities mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id  WHERE mcpt.Id = @SensitivityId)
  -- El price se llama del lugar correcto??
    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
    SELECT nULL, mcpt.CptCodeId,  cpt.Price, 1, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @SensitivityId AND T.OrganismId = @OrganismId  AND  T.ChargeType = 32 AND T.TestId = @TestId AND T.CptCodeId = mcpt.CptCodeId) THEN 0 ELSE 1 END
    FROM  BillingSensitivities mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id
    WHERE mcpt.Id = @SensitivityId
	ELSE
	   	INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
		SELECT nULL, NULL, 0,1, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @SensitivityId AND T.OrganismId = @OrganismId  AND  T.ChargeType = 32 AND T.TestId = @TestId AND t.CptCodeId IS NULL) THEN 0 ELSE 1 END

						Update #TempCharges 
						SET KeepCharge = 1
						WHERE  Id IN ( SELECT t.Id FROM #TempCharges t INNER JOIN @CptCodes cpt ON  t.CptCodeId = cpt.CptCodeId OR (t.CptCodeId IS null AND cpt.CptCodeId IS null)  WHERE  t.OrderId = @OrderId AND  t.OrganismId = @OrganismId  AND T.ChargeId = @SensitivityId AND T.TestId = @TestId AND t.ChargeType = 32  ) 


				  /*Creando los charges de Tipo Sensitivity (PADRE)*/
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
					1,
					c.Price,
					c.Quantity,
					1,
					GETDATE(),/* [CreatedDate] */
					GETDATE(),  /* [LastModifiedDate] */
					c.CptCodeId, /*  [CptCode_Id] */
					c.Price_RuleId,
					@BillTo/*  [[PriceRule_Id]] */
					FROM 
					@CptCodes c
					where c.ToInsert = 1
					/*Creando los charges de Tipo Sensitivity (HIJO - Sensitivity)*/
                   INSERT [dbo].[SensitivityCharges]
						   ([Id],
							SensitivityId,OrganismId,TestId)

                   SELECT id, @SensitivityId, @OrganismId, @TestId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @SensitivityId, 32,1,1,1  FROM @NewChargeIds

   				   DELETE FROM @NewChargeIds
				   DELETE FROM  @CptCodes

FETCH NEXT FROM cursor_Sensitivity INTO
	@TestId, @PhysicianId, @OrganismId, @SensitivityId
END;

CLOSE cursor_Sensitivity;

DEALLOCATE cursor_Sensitivity;


END

", false);
            // Automatic organism charges. There is one cursor row per order test and per organism
            // in that test's microbiology final result, so an organism reported on two tests gives
            // two charge sets keyed by TestId. Rows that #TempCharges already holds for that
            // order, organism, test and ChargeType 16 are only kept. Otherwise price rules are
            // tried with charge type 16 and the organism Id. Failing that, each
            // M2MBillingCptCodeOrganism link whose CPT code exists in BillingCptCodes becomes a
            // row with its quantity and catalog price. With no links, a single NULL-CPT row at
            // price 0 is used. New Ids go to OrganismCharges with the organism and test.
            Sql(@"
CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeOrganism]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int

AS
BEGIN
	
		/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT );



DECLARE
    @TestId INT,
	@OrganismId INT,
	@PhysicianId INT



DECLARE cursor_Organism CURSOR

FOR SELECT        m2m.TestId, m2m.PhysicianId,M2MOrganismMicrobiologyFinalResult.OrganismId
FROM            M2MOrderTest AS m2m INNER JOIN
                         MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id INNER JOIN
                         M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Organism;

FETCH NEXT FROM cursor_Organism INTO
	@TestId, @PhysicianId, @OrganismId

WHILE @@FETCH_STATUS = 0
BEGIN
	IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @OrganismId AND t.TestId = @TestId AND t.ChargeType = 16))
	BEGIN
  /*BUscando el Price Rule de ese Organism */

				  INSERT INTO @CptCodes
				  SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,16 ,@OrganismId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

  /*Si no existe buscamos los CTPCode  de ese test */
  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
  BEGIN
     IF EXISTS(SELECT 1 FROM M2MBillingCptCodeOrganism WHERE OrganismId = @OrganismId)
		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
		SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity
		FROM  M2MBillingCptCodeOrganism mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
		WHERE mcpt.OrganismId = @OrganismId
	ELSE 
	   					INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, NULL, 0,1
  END

				  /*Creando los charges de Tipo Organism (PADRE)*/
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
					[BillMode])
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
					c.Price_RuleId ,/*  [[PriceRule_Id]] */
					@BillTo
					FROM 
					@CptCodes c
					/*Creando los charges de Tipo Organism (HIJO - Organism)*/
                   INSERT [dbo].[OrganismCharges]
						   ([Id],
							OrganismId,
							TestId)

                   SELECT id, @OrganismId, @TestId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @OrganismId, 16,1,1,1  FROM @NewChargeIds

   				   DELETE FROM @NewChargeIds
				   DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @OrganismId AND TestId = @TestId AND ChargeType = 16

FETCH NEXT FROM cursor_Organism INTO
	@TestId, @PhysicianId, @OrganismId
END;

CLOSE cursor_Organism;

DEALLOCATE cursor_Organism;


END

", false);
            // Manual-mode organism charges. CPT rows come only from M2MBillingCptCodeOrganism.
            // ToInsert is 0 for a code that #TempCharges already holds for the same order,
            // organism, test and ChargeType 16. The KeepCharge update joins to @CptCodes, which
            // holds only this cursor row's codes because the table is emptied at the end of each
            // iteration. Without that delete, rows staged for an earlier organism would stay in
            // the table and be inserted again. Example: organism 3 on test 10, mapped to CPT 4 and
            // CPT 6 with 4 already charged, keeps the old CPT 4 row and inserts one new row for 6.
            Sql(@"CREATE OR ALTER           PROCEDURE [dbo].[BillingOrder_CreateChargeOrganismManual]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int
AS
BEGIN
		/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT,ToInsert BIT  )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT );




DECLARE
    @TestId INT,
	@OrganismId INT,
	@PhysicianId INT



DECLARE cursor_Organism CURSOR

FOR SELECT        m2m.TestId, m2m.PhysicianId,M2MOrganismMicrobiologyFinalResult.OrganismId
FROM            M2MOrderTest AS m2m INNER JOIN
                         MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id INNER JOIN
                         M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Organism;

FETCH NEXT FROM cursor_Organism INTO
	@TestId, @PhysicianId, @OrganismId

WHILE @@FETCH_STATUS = 0
BEGIN

  /*BUscando el Price Rule de ese Organism */

     IF EXISTS(SELECT 1 FROM M2MBillingCptCodeOrganism WHERE OrganismId = @OrganismId)
		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
		SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @OrganismId AND  T.ChargeType = 16 AND T.TestId = @TestId AND T.CptCodeId = mcpt.BillingCptCodeId  ) THEN 0 ELSE 1 END
		FROM  M2MBillingCptCodeOrganism mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
		WHERE mcpt.OrganismId = @OrganismId
	ELSE 
	   					INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity,ToInsert)
						SELECT nULL, NULL, 0,1,CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @OrganismId AND  T.ChargeType = 16 AND T.TestId = @TestId  AND t.CptCodeId IS NULL) THEN 0 ELSE 1 END

						Update #TempCharges 
						SET KeepCharge = 1
						WHERE  Id IN ( SELECT t.Id FROM #TempCharges t INNER JOIN @CptCodes cpt ON  t.CptCodeId = cpt.CptCodeId OR (t.CptCodeId IS null AND cpt.CptCodeId IS null)  WHERE  t.OrderId = @OrderId AND t.ChargeId = @OrganismId AND T.TestId = @TestId AND t.ChargeType = 16  ) 

				  /*Creando los charges de Tipo Organism (PADRE)*/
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
					[BillMode])
					OUTPUT INSERTED.Id
					INTO @NewChargeIds
					SELECT        NULL AS [ParentChargeId],
					@orderId AS [OrderId],
					@PhysicianId, /* OJO que physician se debe poner, el de la orden */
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
					where c.ToInsert = 1
					/*Creando los charges de Tipo Organism (HIJO - Organism)*/
                   INSERT [dbo].[OrganismCharges]
						   ([Id],
							OrganismId,
							TestId)

                   SELECT id, @OrganismId, @TestId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @OrganismId, 16,1,1,1  FROM @NewChargeIds

   				   DELETE FROM @NewChargeIds
				   DELETE FROM  @CptCodes


FETCH NEXT FROM cursor_Organism INTO
	@TestId, @PhysicianId, @OrganismId
END;

CLOSE cursor_Organism;

DEALLOCATE cursor_Organism;



END
", false);
            // Automatic procedure charges. There is one cursor row per procedure attached to an
            // order test through M2MProcedureM2MOrderTest, carrying that order test's physician.
            // Existing ChargeType 4 rows for the same procedure and test are only kept. Price
            // rules are looked up with charge type 4 and the procedure Id. With no rules, each
            // M2MBillingCptCodeProcedure link joined to BillingCptCodes gives a row with the link
            // quantity and catalog price. With no link at all, a single NULL-CPT row at price 0 is
            // used. Example: procedure 8 on tests 1 and 2 yields two separate charge sets, each
            // with its own ProcedureCharges child keyed by TestId.
            Sql(@"
CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeProcedure]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int
AS
BEGIN
	/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT );





DECLARE
	@TestId INT,
	@PhysicianId INT,
	@ProcedureId INT



DECLARE cursor_Procedure CURSOR

FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MProcedureM2MOrderTest.ProcedureId
FROM            M2MOrderTest AS m2m INNER JOIN
                         M2MProcedureM2MOrderTest ON m2m.Id = M2MProcedureM2MOrderTest.M2MOrderTestId
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Procedure;

FETCH NEXT FROM cursor_Procedure INTO
	@TestId, @PhysicianId, @ProcedureId

WHILE @@FETCH_STATUS = 0
BEGIN
	IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @ProcedureId AND t.TestId = @TestId AND t.ChargeType = 4))
	BEGIN
  /*BUscando el Price Rule de ese Procedure */

				  INSERT INTO @CptCodes
				  SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,4 ,@ProcedureId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

  /*Si no existe buscamos los CTPCode  de ese Procedure */
  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
  BEGIN
       IF EXISTS(SELECT 1 FROM M2MBillingCptCodeProcedure WHERE ProcedureId = @ProcedureId)
  -- El price se llama del lugar correcto??
		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
		SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity
		FROM  M2MBillingCptCodeProcedure mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
		WHERE mcpt.ProcedureId = @ProcedureId
	ELSE 
		   				INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, NULL, 0,1
  END

				  /*Creando los charges de Tipo Procedure (PADRE)*/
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
					[BillMode])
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
					c.Price_RuleId, /*  [[PriceRule_Id]] */
					@BillTo
					FROM 
					@CptCodes c

					/*Creando los charges de Tipo Procedure (HIJO - Procedure)*/
                   INSERT [dbo].[ProcedureCharges]
						   ([Id],
							ProcedureId,
							TestId)

                   SELECT Id, @ProcedureId, @TestId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @ProcedureId, 4,1,1,1  FROM @NewChargeIds

				   DELETE FROM @NewChargeIds
				   DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @ProcedureId AND TestId = @TestId AND ChargeType = 4

FETCH NEXT FROM cursor_Procedure INTO
	@TestId, @PhysicianId, @ProcedureId
END;

CLOSE cursor_Procedure;

DEALLOCATE cursor_Procedure;

END

", false);
            // Manual-mode procedure charges over the same per-test procedure cursor, without price
            // rules, so PriceRule_Id is NULL on each charge inserted here. Each CPT link of the
            // procedure is staged with ToInsert 0 when #TempCharges already holds a ChargeType 4
            // row for this order, procedure, test and code. A procedure with no links stages one
            // NULL-CPT row at price 0, checked the same way against a NULL code. Existing matches
            // get KeepCharge 1. New charges get a ProcedureCharges child keyed by procedure and
            // test and are appended to #TempCharges.
            Sql(@"CREATE OR ALTER           PROCEDURE [dbo].[BillingOrder_CreateChargeProcedureManual]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo INT
AS
BEGIN
	/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT, ToInsert BIT  )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT );


DECLARE
	@TestId INT,
	@PhysicianId INT,
	@ProcedureId INT



DECLARE cursor_Procedure CURSOR

FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MProcedureM2MOrderTest.ProcedureId
FROM            M2MOrderTest AS m2m INNER JOIN
                         M2MProcedureM2MOrderTest ON m2m.Id = M2MProcedureM2MOrderTest.M2MOrderTestId
WHERE        (m2m.OrderId = @OrderId)
	     

OPEN cursor_Procedure;

FETCH NEXT FROM cursor_Procedure INTO
	@TestId, @PhysicianId, @ProcedureId

WHILE @@FETCH_STATUS = 0
BEGIN

  /*BUscando el Price Rule de ese Procedure */


       IF EXISTS(SELECT 1 FROM M2MBillingCptCodeProcedure WHERE ProcedureId = @ProcedureId)
  -- El price se llama del lugar correcto??
		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
		SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @ProcedureId AND  T.ChargeType = 4 AND T.TestId = @TestId AND T.CptCodeId = mcpt.BillingCptCodeId ) THEN 0 ELSE 1 END
		FROM  M2MBillingCptCodeProcedure mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
		WHERE mcpt.ProcedureId = @ProcedureId
	ELSE 
		   				INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity,ToInsert)
						SELECT nULL, NULL, 0,1, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @ProcedureId AND  T.ChargeType = 4 AND T.TestId = @TestId AND t.CptCodeId IS NULL) THEN 0 ELSE 1 END

						Update #TempCharges 
						SET KeepCharge = 1
						WHERE  Id IN ( SELECT t.Id FROM #TempCharges t INNER JOIN @CptCodes cpt ON  t.CptCodeId = cpt.CptCodeId OR (t.CptCodeId IS null AND cpt.CptCodeId IS null)  WHERE  t.OrderId = @OrderId AND t.ChargeId = @ProcedureId AND T.TestId = @TestId AND t.ChargeType = 4  ) 


				  /*Creando los charges de Tipo Procedure (PADRE)*/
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
					where c.ToInsert = 1
					/*Creando los charges de Tipo Procedure (HIJO - Procedure)*/
                   INSERT [dbo].[ProcedureCharges]
						   ([Id],
							ProcedureId,
							TestId)

                   SELECT Id, @ProcedureId, @TestId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @ProcedureId, 4,1,1,1  FROM @NewChargeIds

				   DELETE FROM @NewChargeIds
				   DELETE FROM  @CptCodes

FETCH NEXT FROM cursor_Procedure INTO
	@TestId, @PhysicianId, @ProcedureId
END;

CLOSE cursor_Procedure;

DEALLOCATE cursor_Procedure;



END
", false);
            // Automatic test charges. @ChargeStatus is 4 when @RemainingType is 1 and 1 otherwise,
            // including NULL, because a simple CASE never matches NULL. The cursor takes top-level
            // tests (level 0) that are not in @ExcludeTests, plus any test in @IncludeTests
            // whatever its level. A test already held as ChargeType 1 is only kept. Otherwise the
            // sources are price rules, then the test's CPT links, then one NULL-CPT row priced
            // from Tests.Price. A test Id with no Tests row leaves @CptCodes empty and creates
            // nothing. Example: @RemainingType 1 gives the new Charges rows Status 4.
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
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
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

", false);
            // Manual-mode test charges for top-level tests only (level 0). Exclusion and inclusion
            // lists are not applied, and Status is always 1. Each CPT link of the test is staged
            // at catalog price, with ToInsert 0 when #TempCharges already holds that code for this
            // order and test as ChargeType 1. A test without links stages one NULL-CPT row at the
            // Tests price. The KeepCharge update then marks existing rows that match any staged
            // code, counting a NULL code as matching a NULL code. The insert that follows adds
            // only ToInsert 1 rows and records them in TestCharges and #TempCharges.
            Sql(@"
CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeTestModeManual]
	                @OrderId int,
					@BillTo INT
                AS
                BEGIN
	                /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT,  ToInsert BIT  )
	                /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	                DECLARE @NewChargeIds table(Id   INT );

                DECLARE
	                @TestId INT,
	                @PhysicianId INT



                DECLARE cursor_test CURSOR

                FOR SELECT
		                m2m.TestId, m2m.PhysicianId 
	                FROM M2MOrderTest m2m
	                WHERE m2m.OrderId = @OrderId AND (level = 0)
	                     

                OPEN cursor_test;

                FETCH NEXT FROM cursor_test INTO
	                @TestId, @PhysicianId

                WHILE @@FETCH_STATUS = 0
                BEGIN

                    IF EXISTS(SELECT 1 FROM  M2MBillingCptCodeTest WHERE TestId = @TestId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, ToInsert)
						SELECT nULL, mcpt.BillingCptCodeId, cpt.Price,mcpt.Quantity, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE T.OrderId = @OrderId AND T.ChargeId = @TestId AND  T.ChargeType = 1 AND T.CptCodeId = mcpt.BillingCptCodeId) THEN 0 ELSE 1 END
						FROM  M2MBillingCptCodeTest mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.TestId = @TestId
    				ELSE
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity,ToInsert)
						SELECT nULL, NULL, t.Price,1, CASE WHEN EXISTS(SELECT 1 FROM #TempCharges T WHERE  T.OrderId = @OrderId AND T.ChargeId = @TestId AND T.ChargeType = 1 AND CptCodeId IS NULL) THEN 0 ELSE 1 END
						FROM  Tests t 
						WHERE t.Id = @TestId
  


                        Update #TempCharges 
						SET KeepCharge = 1
						WHERE  Id IN ( SELECT t.Id FROM #TempCharges t INNER JOIN @CptCodes cpt ON  t.CptCodeId = cpt.CptCodeId OR (t.CptCodeId IS null AND cpt.CptCodeId IS null)  WHERE  t.OrderId = @OrderId AND t.ChargeId = @TestId AND t.ChargeType = 1  ) 


								  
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
									where c.ToInsert = 1
					                /*Creando los charges de Tipo Test (HIJO - TEST)*/
                                   INSERT [dbo].[TestCharges]
						                   ([Id],
							                TestId)
                                   SELECT Id, @TestId FROM @NewChargeIds

								   	 INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
									 SELECT Id, @OrderId, @TestId, 1,1,1,1  FROM @NewChargeIds

				                   DELETE FROM @NewChargeIds
				                   DELETE FROM  @CptCodes

                FETCH NEXT FROM cursor_test INTO
	                @TestId, @PhysicianId
                END;

                CLOSE cursor_test;

                DEALLOCATE cursor_test;

                END





", false);
            // Deletes pending charges, then fills #TempCharges from BillingOrder_GetCharges with
            // KeepCharge and NewCharge 0; the called procedures can see this temp table because it
            // is created in this scope. For each order, @BillTypeId, @PayerId and @PhysicianId are
            // reset because a DECLARE inside a loop does not reinitialize them. @PhysicianId is
            // set only when the order has exactly one physician. When BillTo is 0, the active
            // billing link with the lowest Position supplies the bill type and payer.
            // BillingSystemStatus 0 runs the rules and the automatic creators, 1 runs the manual
            // ones, and any other value runs neither. Table variables are emptied for each order,
            // and OrderStatusJob 2 becomes 3.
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

			                SELECT @BillTypeId = NULL, @PayerId = NULL, @PhysicianId = NULL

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

                END", false);
        }
    }
}
