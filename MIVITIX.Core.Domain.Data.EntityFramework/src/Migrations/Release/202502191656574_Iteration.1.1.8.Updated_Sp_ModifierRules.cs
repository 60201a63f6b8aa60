namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118Updated_Sp_ModifierRules : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"ALTER PROCEDURE [dbo].[BillingOrder_CalculateBillingRules]
    @orderId INT,
    @PhysicianId INT,
    @billto INT,
    @Billtype INT,
    @Payer INT,
    @Client INT,
    @Patient INT,
    @RemainingTypeOUT INT OUTPUT,
    @NonBillable BIT
AS
BEGIN
    DECLARE @tempTests IntegerList;

    DECLARE @insertedTests TABLE (TestId INT);

    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @Id INT,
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
            @AllTest BIT,
            @ChargeStatus INT;

    SET @ChargeStatus = CASE @NonBillable
                            WHEN 1 THEN 0
                            ELSE 1
                        END;

    DECLARE cursor_billingRule CURSOR
    FOR
    SELECT ID,
           [Type],
           [From],
           [To],
           BillOnly,
           Microbiology,
           Normal,
           NormalRatio,
           Pathology,
           Toxicology,
           ToxicologyRatio,
           RemainingType,
           AllTests
    FROM BBillingRules
    WHERE Active = 1
          AND (
                  (@billto = 0
                   AND Billto = 0
                   AND (
                           (
                               BillTypeId IS NOT NULL
                               AND BillTypeId = @billtype
                               AND PayerId IS NOT NULL
                               AND PayerId = @payer
                           )
                           OR (
                                  BillTypeId IS NOT NULL
                                  AND BillTypeId = @billtype
                                  AND PayerId IS NULL
                              )
                       )
                   AND (
                           (ClientId IS NULL)
                           OR (
                                  ClientId IS NOT NULL
                                  AND ClientId = @client
                              )
                       )
                   AND (
                           (PatientId IS NULL)
                           OR (
                                  PatientId IS NOT NULL
                                  AND PatientId = @patient
                              )
                       )
              )
              OR (@billto = 1
                  AND Billto = 1
                  AND (ClientId IS NOT NULL
                       AND ClientId = @client)
                  AND (
                          (PatientId IS NULL)
                          OR (
                                 PatientId IS NOT NULL
                                 AND PatientId = @patient
                             )
                      )
                 )
              OR (@billto = 2
                  AND Billto = 2
                  AND (ClientId IS NOT NULL
                       AND ClientId = @client)
                  AND (PatientId IS NOT NULL
                       AND PatientId = @patient)
                 )
          )
    ORDER BY ID DESC;

    OPEN cursor_billingRule;

    FETCH NEXT FROM cursor_billingRule
    INTO @Id,
         @Type,
         @From,
         @To,
         @BillOnly,
         @Microbiology,
         @Normal,
         @NormalRatio,
         @Pathology,
         @Toxicology,
         @ToxicologyRatio,
         @RemainingType,
         @AllTest;

    WHILE @@FETCH_STATUS = 0
    BEGIN
        DECLARE @TestAmount INT;

        IF (@Type = 0)
        BEGIN
            INSERT INTO @tempTests
            SELECT M2MBillingRuleTest.Test_Id
            FROM M2MBillingRuleTest
                 INNER JOIN M2MOrderTest ON M2MBillingRuleTest.Test_Id = M2MOrderTest.TestId
            WHERE M2MBillingRuleTest.BBillingRule_Id = @Id
                  AND M2MOrderTest.OrderId = @orderId
                  AND M2MBillingRuleTest.Test_Id NOT IN (
                                                              SELECT TestId
                                                              FROM @insertedTests
                                                          );

            SELECT @TestAmount = COUNT(*)
            FROM @tempTests;

            IF (
                EXISTS (SELECT 1
                        FROM @tempTests)
                AND (@From IS NOT NULL
                     AND @To IS NOT NULL
                     AND @To >= @TestAmount
                     AND @From <= @TestAmount)
               )
               OR (
                      EXISTS (SELECT 1
                              FROM @tempTests)
                      AND (@From IS NULL
                           AND @To IS NULL)
                  )
            BEGIN
                INSERT INTO @insertedTests(TestId)
                SELECT n
                FROM @tempTests;

                IF (NOT EXISTS (SELECT 1
                                 FROM #TempCharges t
                                 WHERE t.OrderId = @OrderId
                                       AND t.ChargeId = @Id
                                       AND t.ChargeType = 64))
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
                    OUTPUT INSERTED.Id,
                           INSERTED.CptCode_Id INTO @NewChargeIds
                    SELECT NULL AS [ParentChargeId],
                           @orderId AS [OrderId],
                           @PhysicianId, /* OJO que physician se debe poner, el de la orden */
                           NULL AS [RenderingProviderId],
                           @ChargeStatus, /*Status*/
                           M2MBillingRuleCptCode.Price,
                           M2MBillingRuleCptCode.Quantity,
                           1,
                           GETDATE(), /* [CreatedDate] */
                           GETDATE(), /* [LastModifiedDate] */
                           M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
                           NULL /*  [[PriceRule_Id]] */
                    FROM BBillingRules AS bbr
                         INNER JOIN M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId
                    WHERE bbr.Id = @Id;

                    INSERT [dbo].[BillingRuleCharges]
                        ([Id],
                         BillingRuleId)
                    --OUTPUT INSERTED.BillingRuleId,0
                    --INTO @insertedTests
                    SELECT Id,
                           @Id
                    FROM @NewChargeIds;

                    INSERT INTO #TempCharges (Id, OrderId, ChargeId, ChargeType, CptCodeId, Status, KeepCharge, NewCharge)
                    SELECT Id,
                           @OrderId,
                           @Id,
                           64,
                           CptCodeId,
                           1,
                           1,
                           1
                    FROM @NewChargeIds;
                END;
                ELSE
                    UPDATE #TempCharges
                    SET KeepCharge = 1
                    WHERE OrderId = @OrderId
                          AND ChargeId = @Id
                          AND ChargeType = 64;
            END;
        END;
        ELSE IF (@Type = 1)
        BEGIN
            INSERT INTO @tempTests
            SELECT m2m.TestId
            FROM M2MOrderTEst m2m
                 INNER JOIN TEsts t ON m2m.testID = t.Id
            WHERE m2m.OrderId = @orderId
                  AND (
                          (@BillOnly = 1
                           AND t.Type = 4)
                          OR (@Microbiology = 1
                              AND t.Type = 32)
                          OR (@Normal = 1
                              AND t.Type = 1)
                          OR (@NormalRatio = 1
                              AND t.Type = 2)
                          OR (@Pathology = 1
                              AND t.Type = 256)
                          OR (@Toxicology = 1
                              AND t.Type = 64)
                          OR (@ToxicologyRatio = 1
                              AND t.Type = 128)
                      )
                  AND m2m.TestId NOT IN (
                                             SELECT TestId
                                             FROM @insertedTests
                                         );

            SELECT @TestAmount = COUNT(*)
            FROM @tempTests;

            IF ((@TestAmount > 0)
                AND (@From IS NOT NULL
                     AND @To IS NOT NULL
                     AND @To >= @TestAmount
                     AND @From <= @TestAmount))
            BEGIN
                INSERT INTO @insertedTests(TestId)
                SELECT n
                FROM @tempTests;

                IF (@RemainingTypeOUT IS NULL)
                    SET @RemainingTypeOUT = @RemainingType;

                IF (NOT EXISTS (SELECT 1
                                 FROM #TempCharges t
                                 WHERE t.OrderId = @OrderId
                                       AND t.ChargeId = @Id
                                       AND t.ChargeType = 64))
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
                    OUTPUT INSERTED.Id,
                           INSERTED.CptCode_Id INTO @NewChargeIds
                    SELECT NULL AS [ParentChargeId],
                           @orderId AS [OrderId],
                           @PhysicianId, /* OJO que physician se debe poner, el de la orden */
                           NULL AS [RenderingProviderId],
                           1,
                           M2MBillingRuleCptCode.Price,
                           M2MBillingRuleCptCode.Quantity,
                           1,
                           GETDATE(), /* [CreatedDate] */
                           GETDATE(), /* [LastModifiedDate] */
                           M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
                           NULL /*  [PriceRule_Id] */
                    FROM BBillingRules AS bbr
                         INNER JOIN M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId
                    WHERE bbr.Id = @Id;

                    INSERT [dbo].[BillingRuleCharges]
                        ([Id],
                         BillingRuleId)
                    SELECT Id,
                           @Id
                    FROM @NewChargeIds;

                    INSERT INTO #TempCharges (Id, OrderId, ChargeId, ChargeType, CptCodeId, Status, KeepCharge, NewCharge)
                    SELECT Id,
                           @OrderId,
                           @Id,
                           64,
                           CptCodeId,
                           1,
                           1,
                           1
                    FROM @NewChargeIds;
                END;
                ELSE
                    UPDATE #TempCharges
                    SET KeepCharge = 1
                    WHERE OrderId = @OrderId
                          AND ChargeId = @Id
                          AND ChargeType = 64;
            END;
        END;

        DELETE FROM @tempTests;

        DELETE FROM @NewChargeIds;

        FETCH NEXT FROM cursor_billingRule
        INTO @Id,
             @Type,
             @From,
             @To,
             @BillOnly,
             @Microbiology,
             @Normal,
             @NormalRatio,
             @Pathology,
             @Toxicology,
             @ToxicologyRatio,
             @RemainingType,
             @AllTest;
    END;

    CLOSE cursor_billingRule;

    DEALLOCATE cursor_billingRule;

    SELECT 0,
           TestId
    FROM @insertedTests;
END;");

            Sql(@"
ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFee]
    -- Add the parameters for the stored procedure here
    @OrderId INT,
    @BillTo INT,
    @BillTypeId INT,
    @PayerId INT,
    @ClientId INT,
    @PatientId INT,
    @PhysicianId INT,
    @NonBillable BIT
AS
BEGIN
    /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
    DECLARE @CptCodes TABLE (
        Price_RuleId INT,
        CptCodeId INT,
        Price DECIMAL (18, 2),
        Quantity INT
    );

    /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @AdditionalFeeId INT,
            @M2mPhysicianId INT,
            @ChargeStatus INT;

    SET @ChargeStatus = CASE @NonBillable
                            WHEN 1 THEN 4
                            ELSE 1
                        END;

    DECLARE cursor_Additional CURSOR
    FOR
    SELECT m2m.AditionalFeeId,
           m2m.PhysicianId
    FROM M2MBillingAditionalFeeOrder m2m
    WHERE m2m.OrderId = @OrderId;

    OPEN cursor_Additional;

    FETCH NEXT FROM cursor_Additional
    INTO @AdditionalFeeId,
         @M2mPhysicianId;

    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF (NOT EXISTS (SELECT 1
                         FROM #TempCharges t
                         WHERE t.OrderId = @OrderId
                               AND t.ChargeId = @AdditionalFeeId
                               AND t.ChargeType = 2))
        BEGIN
            /*BUscando el Price Rule de ese test */
            INSERT INTO @CptCodes
            SELECT Price_RuleId,
                   CptCodeId,
                   Price,
                   Quantity
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 2, @AdditionalFeeId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            /*Si no existe buscamos los CTPCode  de ese test */
            IF NOT EXISTS (SELECT 1
                           FROM @CptCodes)
            BEGIN
                IF EXISTS (SELECT 1
                           FROM M2MBillingAditionalFeeCptCode
                           WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL,
                           mcpt.BillingCptCodeId,
                           cpt.Price,
                           mcpt.Quantity
                    FROM M2MBillingAditionalFeeCptCode mcpt
                         INNER JOIN BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
                    WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId;
                ELSE
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL,
                           NULL,
                           0,
                           1;
            END;

            IF (@M2mPhysicianId IS NULL
                AND @PhysicianId IS NOT NULL)
                SET @M2mPhysicianId = @PhysicianId;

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
            OUTPUT INSERTED.Id,
                   INSERTED.CptCode_Id INTO @NewChargeIds
            SELECT NULL AS [ParentChargeId],
                   @orderId AS [OrderId],
                   @M2mPhysicianId, /* OJO que physician se debe poner, el de la orden */
                   NULL AS [RenderingProviderId],
                   @ChargeStatus,
                   c.Price,
                   c.Quantity,
                   1,
                   GETDATE(), /* [CreatedDate] */
                   GETDATE(), /* [LastModifiedDate] */
                   c.CptCodeId, /*  [CptCode_Id] */
                   c.Price_RuleId, /*  [[PriceRule_Id]] */
                   @BillTo
            FROM @CptCodes c;

            /*Creando los charges de Tipo Test (HIJO - TEST)*/
            INSERT [dbo].[AdditionalFeeCharges]
                ([Id],
                 AdditionalFeeId)
            SELECT id,
                   @AdditionalFeeId
            FROM @NewChargeIds;

            INSERT INTO #TempCharges (Id, OrderId, ChargeId, ChargeType, CptCodeId, Status, KeepCharge, NewCharge)
            SELECT Id,
                   @OrderId,
                   @AdditionalFeeId,
                   2,
                   CptCodeId,
                   1,
                   1,
                   1
            FROM @NewChargeIds;

            DELETE FROM @NewChargeIds;

            DELETE FROM @CptCodes;
        END;
        ELSE
            UPDATE #TempCharges
            SET KeepCharge = 1
            WHERE OrderId = @OrderId
                  AND ChargeId = @AdditionalFeeId
                  AND ChargeType = 2;

        FETCH NEXT FROM cursor_Additional
        INTO @AdditionalFeeId,
             @M2mPhysicianId;
    END;

    CLOSE cursor_Additional;

    DEALLOCATE cursor_Additional;
END;

");

            Sql(@"
ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeOrganism]
    -- Add the parameters for the stored procedure here
    @OrderId INT,
    @BillTo INT,
    @BillTypeId INT,
    @PayerId INT,
    @ClientId INT,
    @PatientId INT,
    @NonBillable BIT
AS
BEGIN
    DECLARE @ChargeStatus INT;
    SET @ChargeStatus = CASE @NonBillable WHEN 1 THEN 4 ELSE 1 END;

    /* Aqui se guarda LOS CPTCode por charges, esto se usa para crear los charges */
    DECLARE @CptCodes TABLE (
        Price_RuleId INT,
        CptCodeId INT,
        Price DECIMAL(18, 2),
        Quantity INT
    );

    /* Aqui se guarda los nuevos ids de los charges, esto es para crear sus hijos */
    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @TestId INT,
            @OrganismId INT,
            @PhysicianId INT;

    DECLARE cursor_Organism CURSOR FOR
    SELECT m2m.TestId, 
           m2m.PhysicianId, 
           M2MOrganismMicrobiologyFinalResult.OrganismId
    FROM M2MOrderTest AS m2m 
         INNER JOIN MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id 
         INNER JOIN M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId
    WHERE m2m.OrderId = @OrderId;

    OPEN cursor_Organism;

    FETCH NEXT FROM cursor_Organism INTO @TestId, @PhysicianId, @OrganismId;

    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF (NOT EXISTS (SELECT 1 
                        FROM #TempCharges t 
                        WHERE t.OrderId = @OrderId 
                              AND t.ChargeId = @OrganismId 
                              AND t.TestId = @TestId 
                              AND t.ChargeType = 16))
        BEGIN
            /* Buscando el Price Rule de ese Organism */
            INSERT INTO @CptCodes
            SELECT Price_RuleId, CptCodeId, Price, Quantity 
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 16, @OrganismId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            /* Si no existe buscamos los CTPCode de ese test */
            IF NOT EXISTS (SELECT 1 FROM @CptCodes)
            BEGIN
                IF EXISTS (SELECT 1 FROM M2MBillingCptCodeOrganism WHERE OrganismId = @OrganismId)
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL, mcpt.BillingCptCodeId, cpt.Price, mcpt.Quantity
                    FROM M2MBillingCptCodeOrganism mcpt 
                         INNER JOIN BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
                    WHERE mcpt.OrganismId = @OrganismId;
                ELSE 
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL, NULL, 0, 1;
            END

            /* Creando los charges de Tipo Organism (PADRE) */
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
            OUTPUT INSERTED.Id, INSERTED.CptCode_Id INTO @NewChargeIds
            SELECT NULL AS [ParentChargeId],
                   @orderId AS [OrderId],
                   @PhysicianId, /* OJO que physician se debe poner, el de la orden */
                   NULL AS [RenderingProviderId],
                   @ChargeStatus,
                   c.Price,
                   c.Quantity,
                   1,
                   GETDATE(), /* [CreatedDate] */
                   GETDATE(), /* [LastModifiedDate] */
                   c.CptCodeId, /*  [CptCode_Id] */
                   c.Price_RuleId, /*  [[PriceRule_Id]] */
                   @BillTo
            FROM @CptCodes c;

            /* Creando los charges de Tipo Organism (HIJO - Organism) */
            INSERT [dbo].[OrganismCharges]
                ([Id],
                 OrganismId,
                 TestId)
            SELECT id, 
                   @OrganismId, 
                   @TestId 
            FROM @NewChargeIds;

            INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType,CptCodeId , Status, KeepCharge, NewCharge) 
            SELECT Id, 
                   @OrderId, 
                   @OrganismId, 
                   16,
                   CptCodeId, 
                   1,
                   1,
                   1  
            FROM @NewChargeIds;

            DELETE FROM @NewChargeIds;
            DELETE FROM @CptCodes;
        END
        ELSE 
            UPDATE #TempCharges  
            SET KeepCharge = 1
            WHERE OrderId = @OrderId 
                  AND ChargeId = @OrganismId 
                  AND TestId = @TestId 
                  AND ChargeType = 16;

        FETCH NEXT FROM cursor_Organism INTO @TestId, @PhysicianId, @OrganismId;
    END;

    CLOSE cursor_Organism;
    DEALLOCATE cursor_Organism;
END;

");

            Sql(@"
CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeProcedure]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int,
	@NonBillable bit

AS
BEGIN

	DECLARE @ChargeStatus INT

	SET @ChargeStatus = case @NonBillable when 1 then 4 else 1 end

	/*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	/*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	DECLARE @NewChargeIds table(Id   INT,
        CptCodeId INT NULL );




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
					OUTPUT INSERTED.Id,
                   INSERTED.CptCode_Id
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

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,CptCodeId,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @ProcedureId, 4,CptCodeId,1,1,1  FROM @NewChargeIds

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

END;

");

            Sql(@"
ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeSensitivity]
    -- Add the parameters for the stored procedure here
    @OrderId int,
    @BillTo int,
    @BillTypeId int,
    @PayerId int,
    @ClientId int,
    @PatientId int,
    @NonBillable bit
AS
BEGIN
    DECLARE @ChargeStatus INT
    SET @ChargeStatus = CASE @NonBillable WHEN 1 THEN 4 ELSE 1 END

    /* Aquí se guarda LOS CPTCode por charges, esto se usa para crear los charges */
    DECLARE @CptCodes TABLE (
        Price_RuleId INT,
        CptCodeId INT,
        Price DECIMAL(18,2),
        Quantity INT
    )

    /* Aquí se guarda los nuevos ids de los charges, esto es para crear sus hijos */
    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE 
        @TestId INT,
        @PhysicianId INT,
        @OrganismId INT,
        @SensitivityId INT;

    DECLARE cursor_Sensitivity CURSOR FOR 
        SELECT 
            m2m.TestId, 
            m2m.PhysicianId, 
            M2MOrganismMicrobiologyFinalResult.OrganismId, 
            M2MAntibioticGroupSensitivity.SensitivityId
        FROM 
            M2MOrderTest AS m2m 
            INNER JOIN MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id 
            INNER JOIN M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId 
            INNER JOIN Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id 
            INNER JOIN AntibioticGroupOrganism ON Organism.Id = AntibioticGroupOrganism.Organism_Id 
            INNER JOIN AntibioticGroups ON AntibioticGroupOrganism.AntibioticGroup_Id = AntibioticGroups.Id 
            INNER JOIN M2MAntibioticGroupSensitivity ON AntibioticGroups.Id = M2MAntibioticGroupSensitivity.AntibioticGroupId
        WHERE 
            (m2m.OrderId = @OrderId);

    OPEN cursor_Sensitivity;

    FETCH NEXT FROM cursor_Sensitivity INTO 
        @TestId, @PhysicianId, @OrganismId, @SensitivityId;

    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF (NOT EXISTS(SELECT 1 FROM #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @SensitivityId AND t.OrganismId = @OrganismId AND t.TestId = @TestId AND t.ChargeType = 32))
        BEGIN
            /* Buscando el Price Rule de ese Sensitivity */
            INSERT INTO @CptCodes
            SELECT Price_RuleId, CptCodeId, Price, Quantity 
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 32, @SensitivityId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            /* Si no existe buscamos los CTPCode de ese Sensitivity */
            IF NOT EXISTS(SELECT 1 FROM @CptCodes)
            BEGIN
                IF EXISTS(SELECT 1 FROM BillingSensitivities mcpt INNER JOIN BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id WHERE mcpt.Id = @SensitivityId)
                BEGIN
                    -- El price se llama del lugar correcto??
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL, mcpt.CptCodeId, cpt.Price, 1
                    FROM BillingSensitivities mcpt INNER JOIN BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id
                    WHERE mcpt.Id = @SensitivityId;
                END
                ELSE
                BEGIN
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL, NULL, 0, 1;
                END
            END

            /* Creando los charges de Tipo Sensitivity (PADRE) */
            INSERT INTO [dbo].[Charges] (
                [ParentChargeId],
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
            OUTPUT INSERTED.Id, INSERTED.CptCode_Id INTO @NewChargeIds
            SELECT 
                NULL AS [ParentChargeId],
                @OrderId AS [OrderId],
                @PhysicianId,
                NULL AS [RenderingProviderId],
                @ChargeStatus,
                c.Price,
                c.Quantity,
                1,
                GETDATE(), /* [CreatedDate] */
                GETDATE(), /* [LastModifiedDate] */
                c.CptCodeId, /* [CptCode_Id] */
                c.Price_RuleId, /* [[PriceRule_Id]] */
                @BillTo
            FROM 
                @CptCodes c;

            /* Creando los charges de Tipo Sensitivity (HIJO - Sensitivity) */
            INSERT INTO [dbo].[SensitivityCharges] (
                [Id],
                SensitivityId,
                OrganismId,
                TestId)
            SELECT id, @SensitivityId, @OrganismId, @TestId FROM @NewChargeIds;

            INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,CptCodeId , Status, KeepCharge, NewCharge) 
            SELECT Id, @OrderId, @SensitivityId, 32, CptCodeId, 1, 1, 1 FROM @NewChargeIds;

            DELETE FROM @NewChargeIds;
            DELETE FROM @CptCodes;
        END
        ELSE 
        BEGIN
            UPDATE #TempCharges  
            SET KeepCharge = 1
            WHERE OrderId = @OrderId AND ChargeId = @SensitivityId AND OrganismId = @OrganismId AND TestId = @TestId AND ChargeType = 32;
        END

        FETCH NEXT FROM cursor_Sensitivity INTO 
            @TestId, @PhysicianId, @OrganismId, @SensitivityId;
    END;

    CLOSE cursor_Sensitivity;
    DEALLOCATE cursor_Sensitivity;
END;

");

            Sql(@"
ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeTest]
    @OrderId INT,
    @BillTo INT,
    @BillTypeId INT,
    @PayerId INT,
    @ClientId INT,
    @PatientId INT,
    @ExcludeTests IntegerList READONLY,
    @IncludeTests IntegerList READONLY,
    @RemainingType INT,
    @NonBillable BIT
AS
BEGIN
    DECLARE @CptCodes TABLE (
        Price_RuleId INT,
        CptCodeId INT,
        Price DECIMAL (18, 2),
        Quantity INT
    );

    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @TestId INT,
            @PhysicianId INT,
            @ChargeStatus INT,
            @ChargeStatusByBilling INT;

    SET @ChargeStatusByBilling = CASE @NonBillable
                                     WHEN 1 THEN 4
                                     ELSE 1
                                 END;

    SET @ChargeStatus = CASE @RemainingType
                             WHEN 1 THEN 4
                             ELSE @ChargeStatusByBilling
                         END;

    DECLARE cursor_test CURSOR
    FOR
    SELECT m2m.TestId,
           m2m.PhysicianId
    FROM M2MOrderTest m2m
    WHERE m2m.OrderId = @OrderId
          AND (
                  (
                      level = 0
                      AND TestId NOT IN (
                                             SELECT n
                                             FROM @ExcludeTests
                                         )
                  )
                  OR (TestId IN (
                                    SELECT n
                                    FROM @IncludeTests
                                ))
              );

    OPEN cursor_test;

    FETCH NEXT FROM cursor_test
    INTO @TestId,
         @PhysicianId;

    WHILE @@FETCH_STATUS = 0
    BEGIN
        IF (NOT EXISTS (SELECT 1
                         FROM #TempCharges t
                         WHERE t.OrderId = @OrderId
                               AND t.ChargeId = @TestId
                               AND t.ChargeType = 1))
        BEGIN
            INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
            SELECT Price_RuleId,
                   CptCodeId,
                   Price,
                   Quantity
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 1, @TestId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            IF NOT EXISTS (SELECT 1
                           FROM @CptCodes)
            BEGIN
                IF EXISTS (SELECT 1
                           FROM M2MBillingCptCodeTest
                           WHERE TestId = @TestId)
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL,
                           mcpt.BillingCptCodeId,
                           cpt.Price,
                           mcpt.Quantity
                    FROM M2MBillingCptCodeTest mcpt
                         INNER JOIN BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
                    WHERE mcpt.TestId = @TestId;
                ELSE
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    SELECT NULL,
                           NULL,
                           t.Price,
                           1
                    FROM Tests t
                    WHERE t.Id = @TestId;
            END;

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
            OUTPUT INSERTED.Id,
                   INSERTED.CptCode_Id
            INTO @NewChargeIds
            SELECT NULL AS [ParentChargeId],
                   @orderId AS [OrderId],
                   @PhysicianId, /* OJO que physician se debe poner, el de la orden */
                   NULL AS [RenderingProviderId],
                   @ChargeStatus,
                   c.Price,
                   c.Quantity,
                   1,
                   GETDATE(), /* [CreatedDate] */
                   GETDATE(), /* [LastModifiedDate] */
                   c.CptCodeId, /*  [CptCode_Id] */
                   c.Price_RuleId,
                   @BillTo
            FROM @CptCodes c;

            INSERT [dbo].[TestCharges]
                ([Id],
                 TestId)
            SELECT Id,
                   @TestId
            FROM @NewChargeIds;

            INSERT INTO #TempCharges (Id, OrderId, ChargeId, ChargeType, CptCodeId, Status, KeepCharge, NewCharge)
            SELECT Id,
                   @OrderId,
                   @TestId,
                   1,
                   CptCodeId,
                   1,
                   1,
                   1
            FROM @NewChargeIds;

            DELETE FROM @NewChargeIds;

            DELETE FROM @CptCodes;
        END;
        ELSE
            UPDATE #TempCharges
            SET KeepCharge = 1
            WHERE OrderId = @OrderId
                  AND ChargeId = @TestId
                  AND ChargeType = 1;

        FETCH NEXT FROM cursor_test
        INTO @TestId,
             @PhysicianId;
    END;

    CLOSE cursor_test;

    DEALLOCATE cursor_test;
END;


");

            Sql(@"
 ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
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
	SET @ChargeStatus = CASE @NonBillable WHEN 1 THEN 4 ELSE 1 END

	/* Aqui se guarda LOS CPTCode por charges , esto se usa para crear los charges */
	DECLARE @CptCodes TABLE (
		Price_RuleId INT,
		CptCodeId INT,
		Price DECIMAL(18,2),
		Quantity INT
	)

	/* Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos */
	DECLARE @NewChargeIds TABLE (
		Id INT,
		CptCodeId INT NULL
	);

	DECLARE
		@TravelFeeId INT,
		@CPTCodeId INT,
		@Price DECIMAL (18,2),
		@TravelFeeUnits INT,
		@M2mPhysicianId INT

	DECLARE cursor_Travel CURSOR FOR
		SELECT
			m2m.TravelFeeId,
			BillingTravelFees.BillingCptCodeId,
			BillingCptCodes.Price,
			m2m.BillingUnits,
			m2m.PhysicianId
		FROM
			M2MBillingTravelFeeOrder AS m2m
			INNER JOIN BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id
			LEFT OUTER JOIN BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
		WHERE
			(m2m.OrderId = @OrderId)

	OPEN cursor_Travel;

	FETCH NEXT FROM cursor_Travel INTO
		@TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId

	WHILE @@FETCH_STATUS = 0
	BEGIN
		IF (NOT EXISTS(SELECT 1 FROM #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TravelFeeId AND t.ChargeType = 8))
		BEGIN
			/* Buscando el Price Rule de ese test */
			INSERT INTO @CptCodes
			SELECT
				Price_RuleId,
				CptCodeId,
				Price,
				(Quantity * @TravelFeeUnits)
			FROM
				[dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 8, @TravelFeeId, @BillTypeId, @PayerId, @ClientId, @PatientId)

			/* Si no existe buscamos los CTPCode de ese test */
			IF NOT EXISTS(SELECT 1 FROM @CptCodes)
			BEGIN
				-- El price se llama del lugar correcto??
				INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
				VALUES (NULL, @CPTCodeId, IIF(@Price IS NULL, 0, @Price), @TravelFeeUnits)
			END

			IF (@M2mPhysicianId IS NULL AND @PhysicianId IS NOT NULL)
				SET @M2mPhysicianId = @PhysicianId

			/* Creando los charges de Tipo Test (PADRE) */
			INSERT INTO [dbo].[Charges] (
				[ParentChargeId],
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
				BillMode
			)
			OUTPUT INSERTED.Id, INSERTED.CptCode_Id INTO @NewChargeIds
			SELECT
				NULL AS [ParentChargeId],
				@orderId AS [OrderId],
				@M2mPhysicianId,
				NULL AS [RenderingProviderId],
				@ChargeStatus,
				c.Price,
				c.Quantity,
				1,
				GETDATE(), /* [CreatedDate] */
				GETDATE(), /* [LastModifiedDate] */
				c.CptCodeId, /* [CptCode_Id] */
				c.Price_RuleId, /* [[PriceRule_Id]] */
				@BillTo
			FROM
				@CptCodes c

			/* Creando los charges de Tipo Test (HIJO - TEST) */
			INSERT INTO [dbo].[TravelFeeCharges] ([Id], TravelFeeId)
			SELECT
				Id,
				@TravelFeeId
			FROM
				@NewChargeIds

			INSERT INTO #TempCharges (Id, OrderId, ChargeId, ChargeType, CptCodeId, Status, KeepCharge, NewCharge)
			SELECT
				Id,
				@OrderId,
				@TravelFeeId,
				8,
				CptCodeId,
				1,
				1,
				1
			FROM
				@NewChargeIds

			DELETE FROM @NewChargeIds
			DELETE FROM @CptCodes
		END
		ELSE
			UPDATE #TempCharges
			SET
				KeepCharge = 1
			WHERE
				OrderId = @OrderId AND ChargeId = @TravelFeeId AND ChargeType = 8

		FETCH NEXT FROM cursor_Travel INTO
			@TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId
	END;

	CLOSE cursor_Travel;
	DEALLOCATE cursor_Travel;
END

");

            Sql(@"
ALTER     FUNCTION [dbo].[BillingOrder_GetModifierRules] (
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
	                  AmountDays INT,
					  AllCharges BIT
                  ) AS
                BEGIN
                   INSERT @Rule (Id, AmountDays,AllCharges)
                SELECT  TOP 1      bmr.Id, bmr.AmountDays, bmr.AllCharges
                FROM            BillingModifierRules AS bmr 
	                WHERE bmr.Active = 1 AND bmr.EffectiveDate <= GETDATE()  AND
	                  ((bmr.BillToInsurance = 1 AND @BillTo = 0) OR
	                  (bmr.BillToClient = 1 AND @BillTo = 1) OR
	                  (bmr.BillToPatient = 1 AND @BillTo = 2)) AND
	                  (            bmr.AllCharges = 1  -- Nueva condición para AllCharges #LIS-5567

				  OR (@ChargeId =
	                   CASE WHEN @ChargeType = 1 THEN bmr.TestId 
	                        WHEN @ChargeType = 2 THEN bmr.AdditionalFeeId 
				                WHEN @ChargeType = 4 THEN bmr.ProcedureId 
				                WHEN @ChargeType = 8 THEN bmr.TravelFeeId
				                WHEN @ChargeType = 16 THEN  bmr.OrganismId
				                WHEN @ChargeType = 32 THEN bmr.SensitivityId
								WHEN @ChargeType = 64 THEN bmr.BillingRuleId
				                ELSE bmr.TestId END))  AND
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
ALTER PROCEDURE [dbo].[BillingOrder_UpdateModifierRuleCharge]
    -- Add the parameters for the stored procedure here
    @OrderId INT,
    @BillTo INT,
    @BillTypeId INT,
    @PayerId INT,
    @ClientId INT,
    @PatientId INT
AS
BEGIN
    DECLARE @ChargeId INT,
            @ChargeType INT,
            @ChargeTypeId INT,
            @NewCharge BIT,
            @AllCharge BIT,
            @CptCodeId INT;
    DECLARE @Modi1 INT,
            @Modi2 INT,
            @Modi3 INT,
            @Modi4 INT,
            @ApplyRuleRepeatDays BIT;

    DECLARE @CptCodesIds TABLE (
        CptCodeId INT,
        RuleId INT
    );

    DECLARE cursor_charges CURSOR
    FOR
    SELECT Id,
           ChargeType,
           ChargeId,
           NewCharge,
           CptCodeId
    FROM #TempCharges
    WHERE OrderId = @OrderId
      AND keepCharge = 1
      AND NewCharge = 1
    ORDER BY ChargeType;

    OPEN cursor_charges;
    FETCH NEXT FROM cursor_charges INTO @ChargeId,
                                        @ChargeType,
                                        @ChargeTypeId,
                                        @NewCharge,
                                        @CptCodeId;

    WHILE @@FETCH_STATUS = 0
    BEGIN
        SET @ApplyRuleRepeatDays = 0;
        DECLARE @RuleId INT,
                @AmountDays INT;
        SELECT @RuleID = 0;
        SELECT @AmountDays = 0;
        SELECT @AllCharge = 0;
        SELECT @RuleId = Id,
               @AmountDays = AmountDays,
               @AllCharge = AllCharges
        FROM [dbo].[BillingOrder_GetModifierRules](@BillTo, @ChargeType, @ChargeTypeId, @BillTypeId, @PayerId, @ClientId, @PatientId);

        IF (@RuleId > 0
            AND @AllCharge = 0)
        BEGIN
            INSERT INTO @CptCodesIds (
                                         CptCodeId,
                                         RuleId
                                     )
            SELECT BillingCptCodeId,
                   @RuleId
            FROM M2MBillingModifierRuleCptCode
            WHERE ModifierRuleId = @RuleId
              AND BillingCptCodeId <> @CptCodeId;
        END;

        IF (@AmountDays > 0)
        BEGIN
            DECLARE @OrderDate DATETIME;
            SELECT @OrderDate = OrderDate
            FROM Orders
            WHERE Id = @OrderId;
            SET @ApplyRuleRepeatDays = CASE
                                           WHEN @ChargeType = 1 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN TestCharges ON Charges.Id = TestCharges.Id
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( TestCharges.TestId = @ChargeTypeId )
                                                            AND ( Charges.OrderId <> @OrderId )), 1, 0)
                                           WHEN @ChargeType = 2 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN AdditionalFeeCharges ON Charges.Id = AdditionalFeeCharges.Id
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( AdditionalFeeCharges.AdditionalFeeId = @ChargeTypeId )
                                                            AND ( Charges.OrderId <> @OrderId )), 1, 0)
                                           WHEN @ChargeType = 4 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                               INNER JOIN ProcedureCharges ON Charges.Id = ProcedureCharges.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( Charges.OrderId <> @OrderId )
                                                            AND ( ProcedureCharges.ProcedureId = @ChargeTypeId )), 1, 0)
                                           WHEN @ChargeType = 8 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN TravelFeeCharges ON Charges.Id = TravelFeeCharges.Id
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( TravelFeeCharges.TravelFeeId = @ChargeTypeId )
                                                            AND ( Charges.OrderId <> @OrderId )), 1, 0)
                                           WHEN @ChargeType = 16 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN OrganismCharges ON Charges.Id = OrganismCharges.Id
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( OrganismCharges.OrganismId = @ChargeTypeId )
                                                            AND ( Charges.OrderId <> @OrderId )), 1, 0)
                                           WHEN @ChargeType = 32 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN SensitivityCharges ON Charges.Id = SensitivityCharges.Id
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( SensitivityCharges.SensitivityId = @ChargeTypeId )
                                                            AND ( Charges.OrderId <> @OrderId )), 1, 0)
                                           WHEN @ChargeType = 64 THEN
                                               IIF(EXISTS(SELECT 1
                                                          FROM Charges
                                                               INNER JOIN BillingRuleCharges ON Charges.Id = BillingRuleCharges.Id
                                                               INNER JOIN Orders ON Charges.OrderId = Orders.Id
                                                          WHERE ( Orders.PatientId = @PatientId )
                                                            AND ( DATEDIFF(DAY, Orders.OrderDate, @OrderDate) <= (@AmountDays - 1) )
                                                            AND ( BillingRuleCharges.BillingRuleId = @ChargeTypeId )
                                                            AND ( Charges.OrderId <> @OrderId )), 1, 0)
                                       END;
        END;
        IF ((@RuleId = 0)
            AND (@CptCodeId IS NOT NULL
                 AND EXISTS(SELECT 1
                            FROM @CptCodesIds
                            WHERE CptCodeId = @CptCodeId)))
        BEGIN
            SELECT TOP 1 @RuleId = RuleId
            FROM @CptCodesIds
            WHERE CptCodeId = @CptCodeId;
            SET @AmountDays = 0;
        END;

        IF ((@RuleId > 0
             AND @AmountDays = 0)
            OR (@RuleId > 0
                AND @ApplyRuleRepeatDays = 1))
        BEGIN
            SELECT @Modi1 = Modi1,
                   @Modi2 = Modi2,
                   @Modi3 = Modi3,
                   @Modi4 = Modi4
            FROM [dbo].[BillingOrder_GetFormattedModifierRules](@RuleId);

            INSERT INTO [dbo].[ChargeInsuranceModifiers] (
                                                             [Id],
                                                             Modifier1Id,
                                                             Modifier2Id,
                                                             Modifier3Id,
                                                             Modifier4Id,
                                                             [Active],
                                                             [CreatedDate],
                                                             [LastModifiedDate]
                                                         )
            SELECT @ChargeId,
                   @Modi1,
                   @Modi2,
                   @Modi3,
                   @Modi4,
                   1,
                   GETDATE(),
                   GETDATE();
        END;

        FETCH NEXT FROM cursor_charges INTO @ChargeId,
                                            @ChargeType,
                                            @ChargeTypeId,
                                            @NewCharge,
                                            @CptCodeId;
    END;

    CLOSE cursor_charges;

    DEALLOCATE cursor_charges;
END;

            ");
        }
        
        public override void Down()
        {
            Sql(@"         ALTER PROCEDURE[dbo].[BillingOrder_CalculateBillingRules]
                                    @orderId int,
	                                @PhysicianId int,
	                                @billto int,
	                                @Billtype int,
	                                @Payer int,
	                                @Client int,
	                                @Patient int,
	                                @RemainingTypeOUT int OUTPUT,
                                    @NonBillable bit

                                AS

                                 DECLARE @tempTests IntegerList
                                DECLARE @insertedTests TABLE(TestId INT)


                                    DECLARE @NewChargeIds table(
                                    Id INT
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
                                    @AllTest BIT,
		    								@ChargeStatus INT


                                    SET @ChargeStatus = case @NonBillable
                                                        when 1 then 0
								    									else 1
								    									end

                                DECLARE cursor_billingRule CURSOR
                                FOR Select ID, [Type], [From], [To], BillOnly, Microbiology, Normal, NormalRatio,Pathology,Toxicology, ToxicologyRatio, RemainingType, AllTests
                                FROM BBillingRules
				    							WHERE Active = 1 
				    							and
				    							((@billto = 0 and Billto = 0  and
				    							((BillTypeId is not null and BillTypeId = @billtype AND PayerId is not null and PayerId = @payer) OR
				    							(BillTypeId is not null and BillTypeId = @billtype AND PayerId is null )) AND
				    							((ClientId is  null) OR (ClientId is not null and ClientId = @client)) AND
				    							((PatientId is  null) OR ( PatientId is not null and PatientId = @patient)))
				    							OR (@billto = 1 and Billto = 1  and
				    							((ClientId is not null and ClientId = @client)) and
				    							((PatientId is  null) OR ( PatientId is not null and PatientId = @patient)))
				    							OR (@billto = 2 and Billto = 2  and
				    							((ClientId is not null and ClientId = @client)) and
				    							((PatientId is not null and PatientId = @patient))))
                                order by ID desc
                                OPEN cursor_billingRule;

        FETCH NEXT FROM cursor_billingRule INTO
            @Id, @Type, @From, @To, @BillOnly, @Microbiology, @Normal, @NormalRatio, @Pathology, @Toxicology, @ToxicologyRatio, @RemainingType, @AllTest;

        WHILE @@FETCH_STATUS = 0

										BEGIN
                                            DECLARE @TestAmount INT


                                            IF(@Type = 0)

                                            BEGIN

                                               INSERT INTO @tempTests

                                               SELECT M2MBillingRuleTest.Test_Id FROM M2MBillingRuleTest INNER JOIN

                                                                 M2MOrderTest ON M2MBillingRuleTest.Test_Id = M2MOrderTest.TestId

                                               WHERE M2MBillingRuleTest.BBillingRule_Id = @Id AND M2MOrderTest.OrderId = @orderId

                                               AND M2MBillingRuleTest.Test_Id NOT IN (Select TestId FROM @insertedTests )



                                               SELECT @TestAmount = COUNT(*) FROM @tempTests
		                                   if (EXISTS(SELECT 1 FROM @tempTests) AND(@From IS NOT NULL AND @To IS NOT NULL AND  @To>= @TestAmount AND @From <= @TestAmount)) OR
                                                 (EXISTS(SELECT 1 FROM @tempTests) AND(@From IS  NULL AND @To IS  NULL))
		    								  BEGIN
                                                           INSERT INTO @insertedTests(TestId)

                                                           SELECT n FROM @tempTests


                                                               IF(NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @Id AND t.ChargeType = 64))
		    							                                BEGIN

                                                               INSERT[dbo].[Charges]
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
                                                                @ChargeStatus ,/*Status*/
                                                                M2MBillingRuleCptCode.Price,
                                                                M2MBillingRuleCptCode.Quantity,
								    								1,
                                                                GETDATE(),/* [CreatedDate] */
                                                                GETDATE(),  /* [LastModifiedDate] */
                                                                M2MBillingRuleCptCode.CptCodeId, /*  [CptCode_Id] */
                                                                NULL /*  [[PriceRule_Id]] */

                                                                FROM            BBillingRules AS bbr INNER JOIN
                                                                     M2MBillingRuleCptCode ON bbr.Id = M2MBillingRuleCptCode.BillingRuleId

                                                                     Where bbr.Id = @Id


                                                               INSERT[dbo].[BillingRuleCharges]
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
                                                                WHERE OrderId = @OrderId AND ChargeId = @Id AND ChargeType = 64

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

								                                if ((@TestAmount > 0) AND(@From IS NOT NULL AND @To IS NOT NULL AND  @To>= @TestAmount AND @From <= @TestAmount))
								                                BEGIN
                                                           INSERT INTO @insertedTests(TestId)
                                                           SELECT n FROM @tempTests

                                                           IF(@RemainingTypeOUT IS NULL)
                                                              SET @RemainingTypeOUT = @RemainingType

                                                            IF(NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @Id AND t.ChargeType = 64))
								                                BEGIN
                                                            INSERT[dbo].[Charges]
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

                                                                     Where bbr.Id = @Id


                                                               INSERT[dbo].[BillingRuleCharges]
                                                                       ([Id],
                                                                        BillingRuleId)
                                                                SELECT Id, @Id FROM @NewChargeIds

                                                                INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
								                                SELECT Id, @OrderId, @Id, 64,1,1,1  FROM @NewChargeIds

                                                            END
                                                            ELSE

                                                                UPDATE #TempCharges 
								                                SET KeepCharge = 1

                                                                WHERE OrderId = @OrderId AND ChargeId = @Id AND ChargeType = 64

                                                    END
                                            END



                                        delete from @tempTests
                                        delete from @NewChargeIds


                                FETCH NEXT FROM cursor_billingRule INTO
                                    @Id, @Type, @From, @To, @BillOnly, @Microbiology, @Normal, @NormalRatio, @Pathology, @Toxicology, @ToxicologyRatio, @RemainingType, @AllTest ;
        END;

                                CLOSE cursor_billingRule;

        DEALLOCATE cursor_billingRule;

        SELECT 0, TestId FROM @insertedTests");

            Sql(@"
CREATE OR ALTER         PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFee]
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
	            /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
	            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	            /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
	            DECLARE @NewChargeIds table(Id   INT );

            DECLARE
	            @AdditionalFeeId INT,
				@M2mPhysicianId INT,
				 @ChargeStatus INT

				 SET @ChargeStatus = case @NonBillable when 1 then 4 else 1 end

            DECLARE cursor_Additional CURSOR

            FOR SELECT
		            m2m.AditionalFeeId, m2m.PhysicianId
	            FROM M2MBillingAditionalFeeOrder m2m
	            WHERE m2m.OrderId = @OrderId 
	                 

            OPEN cursor_Additional;

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId, @M2mPhysicianId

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
			  IF (@M2mPhysicianId Is null and @PhysicianId is not null)
			  Set @M2mPhysicianId = @PhysicianId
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
								@M2mPhysicianId, /* OJO que physician se debe poner, el de la orden */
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
	            @AdditionalFeeId, @M2mPhysicianId
            END;
            CLOSE cursor_Additional;
            DEALLOCATE cursor_Additional;
            END
");

            Sql(@"
CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeOrganism]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int,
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
					@ChargeStatus ,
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
");

            Sql(@"
CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeProcedure]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int,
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
					@ChargeStatus ,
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
");

            Sql(@"
CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeSensitivity]
	-- Add the parameters for the stored procedure here
	@OrderId int,
	@BillTo int,
	@BillTypeId int,
	@PayerId int,
	@ClientId int,
	@PatientId int,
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
					@ChargeStatus ,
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
");

            Sql(@"
CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeTest]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @ExcludeTests IntegerList READONLY,
	                @IncludeTests IntegerList READONLY,
					@RemainingType int,
					@NonBillable bit
                AS
                BEGIN
	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )

	                DECLARE @NewChargeIds table(Id   INT );

                DECLARE
	                @TestId INT,
	                @PhysicianId INT,
					@ChargeStatus INT,
					@ChargeStatusByBilling INT

					SET @ChargeStatusByBilling = case @NonBillable 
								when 1 then 4
								else 1
								end
					SET @ChargeStatus = case @RemainingType 
											when 1 then 4
											else @ChargeStatusByBilling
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
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get
            {
                return "202502191656574_Iteration.1.1.8.Updated_Sp_ModifierRules";
            }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get
            {
                return null;
            }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get
            {
                return Resources.GetString("Target");
            }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118Updated_Sp_ModifierRules));
    }
}
