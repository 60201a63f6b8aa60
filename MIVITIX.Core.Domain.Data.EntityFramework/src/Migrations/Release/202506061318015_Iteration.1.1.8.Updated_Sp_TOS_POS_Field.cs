/*
 * Applies a database migration that redefines a price-rule lookup function and seven
 * charge-building stored procedures so that the charges they create for an order carry POS and TOS
 * values; Down redefines them without these columns. Each CreateCharge procedure walks one kind of
 * order item with a cursor and asks BillingOrder_GetCptCodePriceRules for the CPT codes of the
 * newest matching price rule. When that returns nothing, it falls back to the item's directly
 * linked CPT codes or to a single default row, then writes a parent Charges row and a typed child
 * row. All procedures share the session's #TempCharges table: an item already listed there is
 * flagged KeepCharge = 1 instead of getting a new charge, and every new charge is recorded there.
 * BillingOrder_CalculateBillingRules does the same for rule-level charges under ChargeType 64 and
 * returns the tests it claimed.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118Updated_Sp_TOS_POS_Field : DbMigration
    {
        /// <summary>
        /// Runs eight SQL batches in order. The function comes first because every procedure after
        /// it selects the function's POS and TOS columns, and SQL Server checks column names
        /// against an existing function when a procedure that uses it is created or altered. Every
        /// batch here uses CREATE OR ALTER, so Up succeeds whether or not each object already
        /// exists.
        /// </summary>
        public override void Up()
        {
            // Returns the CPT code rows of at most one price rule. The inner TOP 1 with ORDER BY
            // bpr.Id DESC picks the highest-Id active rule whose EffectiveDate is not in the
            // future, whose bill-to flag matches @BillTo (0 insurance, 1 client, 2 patient), and
            // whose id column for @ChargeType equals @ChargeId; any other @ChargeType is compared
            // with TestId. For BillTo 0, the rule must also cover the bill type, payer, client and
            // patient, through an All flag or a link row. POS and TOS take the link row's value,
            // else the CPT code's: link POS NULL with code Pos 11 gives 11. No match returns an
            // empty table.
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
	                  Quantity INT,
					  POS INT,
					  TOS INT
                  ) AS
                BEGIN
                INSERT @CptCodes (Price_RuleId, CptCodeId,Price, Quantity, POS, TOS)
                SELECT  priceRule.Id, cpt.CptCodeId, cpt.Price, cpt.QuantitY, ISNULL(cpt.POS,BillingCptCodes.Pos), ISNULL(cpt.TOS,BillingCptCodes.Tos)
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
            // Creates test charges (ChargeType 1) for the order's level-0 tests not listed in
            // @ExcludeTests, plus any test listed in @IncludeTests at any level. Status is 4 when
            // @RemainingType is 1; otherwise it is 4 when @NonBillable is 1 and 1 when it is not,
            // so RemainingType 1 with NonBillable 0 still gives 4. When @BillTo is 0, the bill
            // type's POS and TOS become defaults that fill NULLs from the price rule; for other
            // bill-to values they stay NULL. Codes come from the price rule, then from
            // M2MBillingCptCodeTest with the CPT code's own POS and TOS, then from one
            // Tests-priced unit. A test with no Tests row gets no charge.
            Sql(@"
CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeTest]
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
        Quantity INT,
		POS INT,
		TOS INT
    );

    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @TestId INT,
            @PhysicianId INT,
            @ChargeStatus INT,
            @ChargeStatusByBilling INT,
			@POS INT = NULL,
			@TOS INT = NULL;
    
	IF (@BillTo = 0)
	BEGIN
	   SELECT TOP 1 @POS = POS, @TOS = TOS FROM BillingBillTypes Where Id = @BillTypeId
	END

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
            INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
            SELECT Price_RuleId,
                   CptCodeId,
                   Price,
                   Quantity,
				   ISNULL(POS,@POS),
				   ISNULL(TOS,@TOS)
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 1, @TestId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            IF NOT EXISTS (SELECT 1
                           FROM @CptCodes)
            BEGIN
                IF EXISTS (SELECT 1
                           FROM M2MBillingCptCodeTest
                           WHERE TestId = @TestId)
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL,
                           mcpt.BillingCptCodeId,
                           cpt.Price,
                           mcpt.Quantity,
						   cpt.Pos,
						   cpt.Tos
                    FROM M2MBillingCptCodeTest mcpt
                         INNER JOIN BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
                    WHERE mcpt.TestId = @TestId;
                ELSE
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL,
                           NULL,
                           t.Price,
                           1,
						   @POS,
						   @TOS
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
                 BillMode,
				 POS,
				 TOS)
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
                   @BillTo,
				   c.POS,
				   c.TOS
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
            // Creates additional-fee charges (ChargeType 2) for each of the order's
            // M2MBillingAditionalFeeOrder rows, flagging fees already in #TempCharges as
            // KeepCharge = 1 instead. The first insert into @CptCodes has no column list, so the
            // function's columns must keep the declared order: Price_RuleId, CptCodeId, Price,
            // Quantity, POS, TOS. The last fallback has no FROM clause, so every new fee gets at
            // least one charge, priced 0 with quantity 1 and the bill-type defaults. The row's own
            // PhysicianId is used unless it is NULL, in which case @PhysicianId is used. The next
            // FETCH overwrites that variable, so the substitute never carries over to another fee.
            Sql(@"
CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFee]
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
        Quantity INT,
		POS INT,
		TOS INT
    );

    /*Aqui se guarda los nuevos ids de los charges , esto es para crear sus hijos*/
    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @AdditionalFeeId INT,
            @M2mPhysicianId INT,
            @ChargeStatus INT,
			@POS INT = NULL,
			@TOS INT = NULL;

	IF (@BillTo = 0)
	BEGIN
	   SELECT TOP 1 @POS = POS, @TOS = TOS FROM BillingBillTypes Where Id = @BillTypeId
	END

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
                   Quantity,
				   ISNULL(POS,@POS),
				   ISNULL(TOS,@TOS)
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 2, @AdditionalFeeId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            /*Si no existe buscamos los CTPCode  de ese test */
            IF NOT EXISTS (SELECT 1
                           FROM @CptCodes)
            BEGIN
                IF EXISTS (SELECT 1
                           FROM M2MBillingAditionalFeeCptCode
                           WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL,
                           mcpt.BillingCptCodeId,
                           cpt.Price,
                           mcpt.Quantity,
						   cpt.Pos,
						   cpt.Tos
                    FROM M2MBillingAditionalFeeCptCode mcpt
                         INNER JOIN BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
                    WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId;
                ELSE
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL,
                           NULL,
                           0,
                           1,
						   @POS,
						   @TOS;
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
                 [BillMode],
				 POS,
				 TOS)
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
                   @BillTo,
				   c.POS,
				   c.TOS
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
            // Creates organism charges (ChargeType 16). The cursor yields one row per organism
            // recorded on a microbiology final result whose Id equals one of the order's
            // M2MOrderTest rows, so a test with three organisms produces three iterations.
            // Existing #TempCharges entries are matched on organism, test and type. Codes resolve
            // in three steps: first the price rule (function type 16), then
            // M2MBillingCptCodeOrganism links using the CPT code's POS and TOS, then a zero-priced
            // single unit with the bill-type defaults. Each new charge gets an OrganismCharges
            // child row that carries both the organism and the test.
            Sql(@"
CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeOrganism]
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
        Quantity INT,
		POS INT,
		TOS INT
    );

    /* Aqui se guarda los nuevos ids de los charges, esto es para crear sus hijos */
    DECLARE @NewChargeIds TABLE (
        Id INT,
        CptCodeId INT NULL
    );

    DECLARE @TestId INT,
            @OrganismId INT,
            @PhysicianId INT,
			@POS INT = NULL,
			@TOS INT = NULL;

	IF (@BillTo = 0)
	BEGIN
	   SELECT TOP 1 @POS = POS, @TOS = TOS FROM BillingBillTypes Where Id = @BillTypeId
	END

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
            SELECT Price_RuleId, CptCodeId, Price, Quantity , 
				   ISNULL(POS,@POS),
				   ISNULL(TOS,@TOS)
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 16, @OrganismId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            /* Si no existe buscamos los CTPCode de ese test */
            IF NOT EXISTS (SELECT 1 FROM @CptCodes)
            BEGIN
                IF EXISTS (SELECT 1 FROM M2MBillingCptCodeOrganism WHERE OrganismId = @OrganismId)
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL, mcpt.BillingCptCodeId, cpt.Price, mcpt.Quantity, cpt.Pos, cpt.Tos
                    FROM M2MBillingCptCodeOrganism mcpt 
                         INNER JOIN BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
                    WHERE mcpt.OrganismId = @OrganismId;
                ELSE 
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL, NULL, 0, 1, @POS,@TOS;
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
                 [BillMode],
				 POS,
				 TOS)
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
                   @BillTo,
				   c.POS,
				   c.TOS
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
            // Creates procedure charges (ChargeType 4) for each procedure attached to an order
            // test through M2MProcedureM2MOrderTest, so the same procedure on two tests comes as
            // two cursor rows. A procedure already in #TempCharges for that test is only flagged
            // KeepCharge = 1. Otherwise, codes come from the price rule, then from
            // M2MBillingCptCodeProcedure, then from a zero-priced single unit. POS and TOS follow
            // the same precedence as elsewhere: link row, then CPT code, then the bill type's
            // values when @BillTo is 0. Each charge gets a ProcedureCharges child row with
            // ProcedureId and TestId, and both table variables are emptied before the next row.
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

    DECLARE @CptCodes TABLE (
        Price_RuleId INT,
        CptCodeId INT,
        Price DECIMAL (18, 2),
        Quantity INT,
		POS INT,
		TOS INT
    );

	DECLARE @NewChargeIds table(Id   INT,
        CptCodeId INT NULL );

DECLARE
	@TestId INT,
	@PhysicianId INT,
	@ProcedureId INT,
			@POS INT = NULL,
			@TOS INT = NULL;
    
	IF (@BillTo = 0)
	BEGIN
	   SELECT TOP 1 @POS = POS, @TOS = TOS FROM BillingBillTypes Where Id = @BillTypeId
	END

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
				  SELECT Price_RuleId,CptCodeId,Price,Quantity,
				   ISNULL(POS,@POS),
				   ISNULL(TOS,@TOS) FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,4 ,@ProcedureId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

  /*Si no existe buscamos los CTPCode  de ese Procedure */
  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
  BEGIN
       IF EXISTS(SELECT 1 FROM M2MBillingCptCodeProcedure WHERE ProcedureId = @ProcedureId)
  -- El price se llama del lugar correcto??
		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
		SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity,
						   cpt.Pos,
						   cpt.Tos
		FROM  M2MBillingCptCodeProcedure mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
		WHERE mcpt.ProcedureId = @ProcedureId
	ELSE 
		   				INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
						SELECT nULL, NULL, 0,1,
						   @POS,
						   @TOS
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
					[BillMode],
					 POS,
					 TOS)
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
					@BillTo,
					   c.POS,
					   c.TOS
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
            // Creates sensitivity charges (ChargeType 32) by walking from the order's tests to
            // their microbiology results, then organisms, then the organisms' antibiotic groups,
            // then each group's sensitivities. There is one cursor row per combination, so a
            // sensitivity reached through two groups of one organism appears twice. The
            // #TempCharges check keys on sensitivity, organism and test, and new #TempCharges rows
            // store OrganismId and TestId. A repeat row in the same run is therefore only flagged
            // KeepCharge. The fallback reads the sensitivity's single CptCodeId from
            // BillingSensitivities with quantity fixed at 1. If that code has no BillingCptCodes
            // row, the zero-priced default is used.
            Sql(@"
CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeSensitivity]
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
        Quantity INT,
		POS INT,
		TOS INT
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
        @SensitivityId INT,
		@POS INT = NULL,
		@TOS INT = NULL;
    
	IF (@BillTo = 0)
	BEGIN
	   SELECT TOP 1 @POS = POS, @TOS = TOS FROM BillingBillTypes Where Id = @BillTypeId
	END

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
            SELECT Price_RuleId, CptCodeId, Price, Quantity,
				   ISNULL(POS,@POS),
				   ISNULL(TOS,@TOS)
            FROM [dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 32, @SensitivityId, @BillTypeId, @PayerId, @ClientId, @PatientId);

            /* Si no existe buscamos los CTPCode de ese Sensitivity */
            IF NOT EXISTS(SELECT 1 FROM @CptCodes)
            BEGIN
                IF EXISTS(SELECT 1 FROM BillingSensitivities mcpt INNER JOIN BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id WHERE mcpt.Id = @SensitivityId)
                BEGIN
                    -- El price se llama del lugar correcto??
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL, mcpt.CptCodeId, cpt.Price, 1,
						   cpt.Pos,
						   cpt.Tos
                    FROM BillingSensitivities mcpt INNER JOIN BillingCptCodes cpt ON mcpt.CptCodeId = cpt.Id
                    WHERE mcpt.Id = @SensitivityId;
                END
                ELSE
                BEGIN
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
                    SELECT NULL, NULL, 0, 1, @POS, @TOS;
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
                BillMode,
				 POS,
				 TOS)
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
                @BillTo,
				   c.POS,
				   c.TOS
            FROM 
                @CptCodes c;

            /* Creando los charges de Tipo Sensitivity (HIJO - Sensitivity) */
            INSERT INTO [dbo].[SensitivityCharges] (
                [Id],
                SensitivityId,
                OrganismId,
                TestId)
            SELECT id, @SensitivityId, @OrganismId, @TestId FROM @NewChargeIds;

            INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType,CptCodeId , Status, KeepCharge, NewCharge, OrganismId, TestId) 
            SELECT Id, @OrderId, @SensitivityId, 32, CptCodeId, 1, 1, 1, @OrganismId, @TestId FROM @NewChargeIds;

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
            // Creates travel-fee charges (ChargeType 8) from the order's M2MBillingTravelFeeOrder
            // rows. The cursor left-joins the fee's CPT code, so @Price is NULL when no code row
            // exists. With a price rule, each rule quantity is multiplied by the order's
            // BillingUnits: quantity 2 and 3 units give 6, and NULL units give NULL. Without a
            // rule, exactly one row is built from the fee's CPT code, its price or 0, BillingUnits
            // as quantity, and the bill-type POS and TOS defaults. That path never reads the CPT
            // code's own POS or TOS. Physician substitution and KeepCharge handling match the
            // additional-fee procedure.
            Sql(@"
 CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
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
		Quantity INT,
		POS INT,
		TOS INT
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
		@M2mPhysicianId INT,
			@POS INT = NULL,
			@TOS INT = NULL;

	IF (@BillTo = 0)
	BEGIN
	   SELECT TOP 1 @POS = POS, @TOS = TOS FROM BillingBillTypes Where Id = @BillTypeId
	END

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
				(Quantity * @TravelFeeUnits),
				   ISNULL(POS,@POS),
				   ISNULL(TOS,@TOS)
			FROM
				[dbo].[BillingOrder_GetCptCodePriceRules](@BillTo, 8, @TravelFeeId, @BillTypeId, @PayerId, @ClientId, @PatientId)

			/* Si no existe buscamos los CTPCode de ese test */
			IF NOT EXISTS(SELECT 1 FROM @CptCodes)
			BEGIN
				-- El price se llama del lugar correcto??
				INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity, POS, TOS)
				VALUES (NULL, @CPTCodeId, IIF(@Price IS NULL, 0, @Price), @TravelFeeUnits, @POS, @TOS)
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
				BillMode,
				 POS,
				 TOS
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
				@BillTo,
				   c.POS,
				   c.TOS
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
END;

");
            // Walks active BBillingRules from the highest Id down, filtered by bill-to. For 0, a
            // rule needs the bill type, a matching or absent payer, and a matching or absent
            // client and patient. For 1, it needs the client. For 2, it needs both client and
            // patient. Type 0 counts the rule's own tests on the order, type 1 counts order tests
            // whose Type matches an enabled flag, and type 2 counts distinct toxicology classes of
            // Type 64/128 tests. A rule fires when the count lies within From..To (From 2, To 5, 3
            // tests fires), or for type 0 when both bounds are NULL. Claimed tests enter
            // @insertedTests, so later rules skip them.
            Sql(@"CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_CalculateBillingRules]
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
                                     [PriceRule_Id],
									 BillMode)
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
                                       NULL, /*  [[PriceRule_Id]] */
									   @BillTo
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
                                     [PriceRule_Id],
									 BillMode)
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
                                       NULL, /*  [PriceRule_Id] */
									   @BillTo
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
                    ELSE IF (@Type = 2)
                    BEGIN
                        INSERT INTO @tempTests
                        SELECT m2m.TestId
                        FROM M2MOrderTEst m2m
                             INNER JOIN TEsts t ON m2m.testID = t.Id
                        WHERE m2m.OrderId = @orderId
                              AND ( t.Type = 64 OR t.Type = 128)
                      
                              AND m2m.TestId NOT IN (
                                                         SELECT TestId
                                                         FROM @insertedTests
                                                     );
            
			            Select @TestAmount = COUNT(*) from ToxicologyTestClasses
			            Where ID in 
			            (
				            Select tx.ToxicologyTestClass_Id from ToxicologyTestClassTests tx
				            Where tx.Test_Id in (Select n From @tempTests)
			            )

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
                                     [PriceRule_Id],
									 BillMode)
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
                                       NULL, /*  [PriceRule_Id] */
									   @Billto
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
        }
        
        /// <summary>
        /// Undoes Up by redefining the function and the seven procedures without POS and TOS,
        /// function first so the procedures are altered against its four-column result. Most of
        /// these batches use ALTER, which fails when the object does not exist, so Down expects the
        /// objects created by Up to be present.
        /// </summary>
        public override void Down()
        {
            // Keeps the same single-rule selection as in Up but returns only the rule id, CPT
            // code, price and quantity. The inner join on BillingCptCodes still drops link rows
            // whose CPT code row is absent, and no match still gives an empty table.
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
            // Builds test charges with the same cursor filter, status rule and three-step code
            // fallback as in Up. The differences are that @CptCodes has four columns, no bill-type
            // POS or TOS lookup is done, and Charges rows are written with BillMode but without
            // POS and TOS.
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
            // Same flow as the Up fee procedure: physician substitution, KeepCharge flagging and a
            // guaranteed zero-priced fallback row. The price-rule insert has no column list, so it
            // relies on the four-column function matching the four-column @CptCodes table in
            // order.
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
            // Same organism cursor, #TempCharges key and three-step code resolution as in Up. The
            // @CptCodes rows and Charges rows here carry no POS or TOS, and no bill-type lookup is
            // made.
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
            // Unlike the other ALTER batches in Down, this one uses CREATE OR ALTER, so it also
            // succeeds when the procedure is absent. Apart from dropping POS, TOS and the
            // bill-type lookup, its cursor, fallback order and ProcedureCharges writes match Up.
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
            // Keeps the same multi-join sensitivity cursor and the #TempCharges rows with
            // OrganismId and TestId. The fallback still fixes quantity at 1 from
            // BillingSensitivities, but nothing carries POS or TOS.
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

            INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType,CptCodeId , Status, KeepCharge, NewCharge) 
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
            // Keeps the rule-quantity-times-BillingUnits product and the single fallback row built
            // from the fee's CPT code and price (NULL price becomes 0). It omits the bill-type
            // lookup and writes charges without POS and TOS.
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
            // Same rule filter, type 0/1/2 counting, claimed-test bookkeeping and RemainingTypeOUT
            // assignment as in Up. The only difference is that rule charges are inserted without a
            // BillMode value. Type 0 still writes @ChargeStatus (0 when @NonBillable is 1, else
            // 1), while types 1 and 2 write status 1.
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
                    ELSE IF (@Type = 2)
                    BEGIN
                        INSERT INTO @tempTests
                        SELECT m2m.TestId
                        FROM M2MOrderTEst m2m
                             INNER JOIN TEsts t ON m2m.testID = t.Id
                        WHERE m2m.OrderId = @orderId
                              AND ( t.Type = 64 OR t.Type = 128)
                      
                              AND m2m.TestId NOT IN (
                                                         SELECT TestId
                                                         FROM @insertedTests
                                                     );
            
			            Select @TestAmount = COUNT(*) from ToxicologyTestClasses
			            Where ID in 
			            (
				            Select tx.ToxicologyTestClass_Id from ToxicologyTestClassTests tx
				            Where tx.Test_Id in (Select n From @tempTests)
			            )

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
        }
    }
}
