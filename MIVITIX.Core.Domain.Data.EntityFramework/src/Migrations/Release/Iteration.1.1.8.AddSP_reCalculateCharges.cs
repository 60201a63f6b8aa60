/*
 * Installs eight SQL Server stored procedures that recompute the physician, price and units stored
 * on billing charges for a list of orders. BillingOrder_ReCalculateCharges walks the requested
 * orders, works out each order's bill type, payer and single physician, then calls the seven
 * per-kind procedures in a fixed order. Each per-kind procedure opens a cursor over the order's
 * Status 32 charges of one kind and writes values back to Charges. Down removes all eight
 * procedures. The class is partial; its other part supplies the migration Id and Target through
 * IMigrationMetadata.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddSP_reCalculateCharges : DbMigration
    {
        /// <summary>
        /// Each procedure is sent as its own Sql call because CREATE PROCEDURE must be the only
        /// statement in its batch. CREATE OR ALTER (SQL Server 2016 SP1 or later) replaces a
        /// procedure of the same name if one exists, so applying this migration does not fail
        /// because a procedure already exists. The seven per-kind procedures are created before the
        /// orchestrator that calls them.
        /// </summary>
        public override void Up()
        {
            // The cursor takes the order's Status 32 charges that also have a BillingRuleCharges
            // row with the same Id. Only OrderingPhysicianId is rewritten; price and units are
            // left as they are. When the caller passes NULL, the variable is filled from the first
            // fetched charge's physician. Because it is then no longer NULL, later rows reuse it,
            // so every matched charge of the order ends up with one physician id.
            Sql(@"CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_ReCalculateBillingRules]
	                @OrderId int,
					@PhysicianId INT,
					@BillingSystemStatus int
                    AS
                    BEGIN

                    DECLARE
	                    @ChargePhysicianId INT,
	                    @chargeID INT

                    DECLARE cursor_br CURSOR
                    FOR SELECT  Charges.OrderingPhysicianId , Charges.Id
	                    FROM BillingRuleCharges tc  INNER JOIN Charges ON Charges.Id = tc.Id
	                    WHERE charges.OrderId = @OrderId AND Charges.Status = 32
	                     
                    OPEN cursor_br;
                    FETCH NEXT FROM cursor_br INTO
	                        @ChargePhysicianId, @chargeID

                    WHILE @@FETCH_STATUS = 0
                    BEGIN
                    If (@PhysicianId IS NULL)
	                    SET @PhysicianId = @ChargePhysicianId

                        update [dbo].[Charges]
	                    Set [OrderingPhysicianId] = @PhysicianId
	                    Where Id = @chargeID

                    FETCH NEXT FROM cursor_br INTO
	                        @ChargePhysicianId, @chargeID
                    END;
                    CLOSE cursor_br;
                    DEALLOCATE cursor_br;
                    END");
            // A charge is selected only when its additional fee is linked to the same order
            // through M2MBillingAditionalFeeOrder. Price and units first come from the cursor row.
            // Price rules are read only when @BillingSystemStatus is 0. If that gives no rows, the
            // fee's CPT mappings in M2MBillingAditionalFeeCptCode are used. If there are none, a
            // placeholder row with a NULL CPT code, price 0 and quantity 1 is used. Example: the
            // fee maps to CPT 5 at 25.00 with quantity 2. A charge with CptCode_Id 5 becomes 25.00
            // × 2 units. A charge with CptCode_Id 6 matches no row and is written back unchanged.
            Sql(@"CREATE OR ALTER  PROCEDURE [dbo].[BillingOrder_ReCalculateChargeAdditionalFee]
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @PhysicianId int,
	                @BillingSystemStatus int
                AS
                BEGIN
	                /*Aqui se guarda  LOS CPTCode por charges , esto se usa para crear los charges*/
                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
                DECLARE
	                @AdditionalFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @chargeID INT,
	                @Quantity INT

                DECLARE cursor_Additional CURSOR

                FOR SELECT
		                m2m.AditionalFeeId,Charges.CptCode_Id,  Charges.Price, charges.Id, Charges.Units
	                FROM M2MBillingAditionalFeeOrder m2m INNER JOIN AdditionalFeeCharges tc On m2m.AditionalFeeId = tc.AdditionalFeeId INNER JOIN Charges ON Charges.Id = tc.Id
	                WHERE m2m.OrderId = @OrderId AND charges.OrderId = @OrderId  AND Charges.Status = 32

                OPEN cursor_Additional;
                FETCH NEXT FROM cursor_Additional INTO
	                @AdditionalFeeId, @CPTCodeId, @Price, @chargeID,@Quantity
                WHILE @@FETCH_STATUS = 0
                BEGIN

	                IF (@PhysicianId IS NULL)
	                    SELECT  @PhysicianId = charges.OrderingPhysicianId FROM Charges where id = @chargeID
                    /*BUscando el Price Rule de ese test */
	                IF (@BillingSystemStatus = 0)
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
                        IF (EXISTS(Select 1 From @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId))
			                Select @Price = Price, @Quantity = Quantity from @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId

                        update [dbo].[Charges]
	                    Set [OrderingPhysicianId] = @PhysicianId,
    	                    [Price] = @Price,
	                        [Units] = @Quantity
		                Where Id = @chargeID

		                DELETE FROM  @CptCodes

                FETCH NEXT FROM cursor_Additional INTO
	                @AdditionalFeeId, @CPTCodeId, @Price, @chargeID,@Quantity
                END;
                CLOSE cursor_Additional;
                DEALLOCATE cursor_Additional;

                END");
            // Rows come from order tests whose MicrobiologyFinalResults row shares the order-test
            // Id, crossed with that result's organisms, and matched to OrganismCharges on both
            // test and organism. The physician is taken from the order-test row, not from a
            // parameter. Pricing uses price rules looked up by OrganismId with kind 16 when
            // @BillingSystemStatus is 0, and falls back to M2MBillingCptCodeOrganism. The price
            // and units are replaced by the row whose CPT code equals the charge's CptCode_Id.
            // @CptCodes is cleared after each row. Without that, the next charge's NOT EXISTS test
            // would see the old rows and skip its own fallback.
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_ReCalculateChargeOrganism]
	            -- Add the parameters for the stored procedure here
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @BillingSystemStatus int

            AS
            BEGIN

            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
            DECLARE
                @TestId INT,
	            @OrganismId INT,
	            @PhysicianId INT,
	            @CptCodeId INT,
                @chargeID INT,
	            @Price DECIMAL(18,2),
	            @Quantity INT

            DECLARE cursor_Organism CURSOR

            FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MOrganismMicrobiologyFinalResult.OrganismId,Charges.Id, Charges.CptCode_Id,Charges.Price,Charges.Units
            FROM            M2MOrderTest AS m2m INNER JOIN
                                     MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id INNER JOIN
                                     M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId INNER JOIN
                                     OrganismCharges AS tc ON m2m.TestId = tc.TestId AND M2MOrganismMicrobiologyFinalResult.OrganismId = tc.OrganismId INNER JOIN
                                     Charges ON Charges.Id = tc.Id
            WHERE        (m2m.OrderId = @OrderId) AND charges.OrderId = @OrderId  AND Charges.Status = 32

            OPEN cursor_Organism;
            FETCH NEXT FROM cursor_Organism INTO
	            @TestId, @PhysicianId, @OrganismId,@chargeID, @CptCodeId, @Price,@Quantity
            WHILE @@FETCH_STATUS = 0
            BEGIN
              IF (@BillingSystemStatus = 0)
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

                IF (EXISTS(Select 1 From @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId))
	               Select @Price = Price, @Quantity = Quantity from @CptCodes where CptCodeId = @CptCodeId

	            update [dbo].[Charges]
	            Set [OrderingPhysicianId] = @PhysicianId,
    	            [Price] = @Price,
	                [Units] = @Quantity
	            Where Id = @chargeID

	            DELETE FROM  @CptCodes

            FETCH NEXT FROM cursor_Organism INTO
	            @TestId, @PhysicianId, @OrganismId,@chargeID, @CptCodeId, @Price,@Quantity
            END;

            CLOSE cursor_Organism;
            DEALLOCATE cursor_Organism;
            END");
            // Order tests are tied to procedures through M2MProcedureM2MOrderTest. A charge is
            // taken only when its ProcedureCharges row names the same test and procedure. Price
            // rules are looked up by ProcedureId with kind 4. The fallback mapping is
            // M2MBillingCptCodeProcedure, priced from BillingCptCodes. The chosen row is any row
            // with a NULL CPT code or a CPT code equal to the charge's. If several rows qualify,
            // the SELECT assignment keeps values from one of them in an unspecified order. If none
            // qualify, the price and units fetched by the cursor are written back.
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_ReCalculateChargeProcedure]
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @BillingSystemStatus int
            AS
            BEGIN
            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
            DECLARE
	            @TestId INT,
	            @PhysicianId INT,
	            @ProcedureId INT,
                @CptCodeId INT,
	            @chargeID INT,
                @Price DECIMAL(18,2),
	            @Quantity INT

            DECLARE cursor_Procedure CURSOR

            FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MProcedureM2MOrderTest.ProcedureId, Charges.Id, Charges.CptCode_Id, Charges.Price,Charges.Units
            FROM            M2MOrderTest AS m2m INNER JOIN
                                     M2MProcedureM2MOrderTest ON m2m.Id = M2MProcedureM2MOrderTest.M2MOrderTestId INNER JOIN
                                     ProcedureCharges AS tc ON m2m.TestId = tc.TestId AND M2MProcedureM2MOrderTest.ProcedureId = tc.ProcedureId INNER JOIN
                                     Charges ON Charges.Id = tc.Id
            WHERE        (m2m.OrderId = @OrderId) AND charges.OrderId = @OrderId AND Charges.Status = 32

            OPEN cursor_Procedure;
            FETCH NEXT FROM cursor_Procedure INTO
	            @TestId, @PhysicianId, @ProcedureId, @chargeID, @CptCodeId,@Price,@Quantity
            WHILE @@FETCH_STATUS = 0
            BEGIN
              IF (@BillingSystemStatus = 0)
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

                IF (EXISTS(Select 1 From @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId))
		            Select @Price = Price, @Quantity = Quantity from @CptCodes where CptCodeId is null OR  CptCodeId = @CptCodeId

	            update [dbo].[Charges]
	            Set [OrderingPhysicianId] = @PhysicianId,
    	            [Price] = @Price,
	                [Units] = @Quantity
	            Where Id = @chargeID

	            DELETE FROM  @CptCodes

            FETCH NEXT FROM cursor_Procedure INTO
	            @TestId, @PhysicianId, @ProcedureId, @chargeID, @CptCodeId,@Price,@Quantity
            END;
            CLOSE cursor_Procedure;
            DEALLOCATE cursor_Procedure;
            END");
            // A sensitivity is reached through the result's organism, its antibiotic groups and
            // each group's M2MAntibioticGroupSensitivity rows. SensitivityCharges must match the
            // test, organism and sensitivity. An organism in several groups that share a
            // sensitivity yields the same charge more than once. Price rules are looked up by
            // SensitivityId with kind 32. The fallback reads the sensitivity's own CptCodeId from
            // BillingSensitivities, with its BillingCptCodes price and a fixed quantity of 1. The
            // EXISTS check joins BillingCptCodes, so a sensitivity whose CPT code has no catalogue
            // row falls to the placeholder.
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_ReCalculateChargeSensitivity]
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @BillingSystemStatus int
            AS
            BEGIN

            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
            DECLARE
	            @TestId INT,
	            @PhysicianId INT,
	            @OrganismId INT,
	            @SensitivityId INT,
	            @CptCodeId INT,
                @chargeID INT,
	            @Price DECIMAL(18,2),
	            @Quantity INT

            DECLARE cursor_Sensitivity CURSOR
            FOR SELECT        m2m.TestId, m2m.PhysicianId, M2MOrganismMicrobiologyFinalResult.OrganismId, M2MAntibioticGroupSensitivity.SensitivityId, Charges.Id, Charges.CptCode_Id,Charges.Price,Charges.Units
            FROM            M2MOrderTest AS m2m INNER JOIN
                                     MicrobiologyFinalResults ON m2m.Id = MicrobiologyFinalResults.Id INNER JOIN
                                     M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId INNER JOIN
                                     Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id INNER JOIN
                                     AntibioticGroupOrganism ON Organism.Id = AntibioticGroupOrganism.Organism_Id INNER JOIN
                                     AntibioticGroups ON AntibioticGroupOrganism.AntibioticGroup_Id = AntibioticGroups.Id INNER JOIN
                                     M2MAntibioticGroupSensitivity ON AntibioticGroups.Id = M2MAntibioticGroupSensitivity.AntibioticGroupId
						             INNER JOIN  SensitivityCharges AS tc ON m2m.TestId = tc.TestId AND M2MOrganismMicrobiologyFinalResult.OrganismId = tc.OrganismId AND M2MAntibioticGroupSensitivity.SensitivityId = tc.SensitivityId INNER JOIN
                                     Charges ON Charges.Id = tc.Id
            WHERE        (m2m.OrderId = @OrderId) AND charges.OrderId = @OrderId  AND Charges.Status = 32
	     
            OPEN cursor_Sensitivity;
            FETCH NEXT FROM cursor_Sensitivity INTO
	            @TestId, @PhysicianId, @OrganismId, @SensitivityId, @chargeID, @CptCodeId, @Price,@Quantity

            WHILE @@FETCH_STATUS = 0
            BEGIN
              /*BUscando el Price Rule de ese Sensitivity */
              IF (@BillingSystemStatus = 0)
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
                IF (EXISTS(Select 1 From @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId))
    	            Select @Price = Price, @Quantity = Quantity from @CptCodes where CptCodeId = @CptCodeId

                update [dbo].[Charges]
	            Set [OrderingPhysicianId] = @PhysicianId,
    	            [Price] = @Price,
	                [Units] = @Quantity
	            Where Id = @chargeID

	            DELETE FROM  @CptCodes

            FETCH NEXT FROM cursor_Sensitivity INTO
	            @TestId, @PhysicianId, @OrganismId, @SensitivityId, @chargeID, @CptCodeId, @Price,@Quantity
            END;

            CLOSE cursor_Sensitivity;
            DEALLOCATE cursor_Sensitivity;
            END");
            // Charges are linked to the order's tests by TestCharges.TestId. Price rules use
            // TestId with kind 1. The final fallback differs from the other procedures: the
            // placeholder row carries the test's own Tests.Price instead of 0. Example: with no
            // rules and no CPT mapping, a test priced 80.00 gives the row (NULL, NULL, 80.00, 1).
            // Because the NULL CPT code always qualifies, the charge becomes 80.00 with 1 unit,
            // whatever its CptCode_Id. If no Tests row exists, nothing is inserted and the charge
            // keeps its fetched values. Here @CptCodes is cleared before the UPDATE, which is
            // harmless because the values are already in variables.
            Sql(@"CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_ReCalculateChargeTest]
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @BillingSystemStatus int
            AS
            BEGIN
            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
            DECLARE
	            @TestId INT,
	            @PhysicianId INT,
	            @CptCodeId INT,
	            @chargeID INT,
	            @Price DECIMAL(18,2),
	            @Quantity INT

            DECLARE cursor_test CURSOR

            FOR SELECT m2m.TestId, m2m.PhysicianId , Charges.Id, Charges.CptCode_Id, Charges.Price,Charges.Units
	            FROM M2MOrderTest m2m INNER JOIN TestCharges tc On m2m.TestId = tc.TestId INNER JOIN Charges ON Charges.Id = tc.Id
	            WHERE m2m.OrderId = @OrderId AND charges.OrderId = @OrderId   AND Charges.Status = 32
            OPEN cursor_test;
            FETCH NEXT FROM cursor_test INTO
	            @TestId, @PhysicianId, @chargeID, @CptCodeId, @Price,@Quantity
            WHILE @@FETCH_STATUS = 0
            BEGIN
            IF (@BillingSystemStatus = 0)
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
		            IF (EXISTS(Select 1 From @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId))
     		            Select @Price = Price, @Quantity = Quantity from @CptCodes where CptCodeId is null OR  CptCodeId = @CptCodeId
						  
                    DELETE FROM  @CptCodes


                update [dbo].[Charges]
	            Set [OrderingPhysicianId] = @PhysicianId,
    	            [Price] = @Price,
	                [Units] = @Quantity
	            Where Id = @chargeID

            FETCH NEXT FROM cursor_test INTO
	            @TestId, @PhysicianId, @chargeID, @CptCodeId,@Price,@Quantity
            END;

            CLOSE cursor_test;
            DEALLOCATE cursor_test;
            END");
            // No mapping-table fallback is used here. @Price starts as the catalogue price of the
            // travel fee's own CPT code, not the charge's price, and @ChargePrice holds the
            // charge's price. ISNULL turns a missing CPT id into 0, so the <> test gives true or
            // false instead of unknown. Example: the fee's CPT is 12 at 30.00 and there are no
            // rules. A charge with CPT 12 and price 45.00 becomes 30.00. A charge with CPT 14
            // keeps 45.00. Rule rows are matched against the fee's CPT code, and units always come
            // from a rule or from the charge.
            Sql(@"CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_ReCalculateChargeTravelFee]
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @PhysicianId int,
	            @BillingSystemStatus int
            AS
            BEGIN
            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
            DECLARE
	            @TravelFeeId INT,
	            @ChargeCPTCodeId INT,
	            @CPTCodeId INT,
	            @Price DECIMAL (18,2),
	            @chargeID INT,
	            @Quantity INT,
	            @ChargePrice DECIMAL (18,2)

            DECLARE cursor_Travel CURSOR

            FOR SELECT        m2m.TravelFeeId,isnull(Charges.CptCode_Id,0),isnull(BillingTravelFees.BillingCptCodeId,0),  BillingCptCodes.Price, charges.Id, charges.Price,Charges.Units
            FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                     BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                     BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
						             INNER JOIN TravelFeeCharges tc On m2m.TravelFeeId = tc.TravelFeeId INNER JOIN Charges ON Charges.Id = tc.Id
            WHERE        (m2m.OrderId = @OrderId) AND charges.OrderId = @OrderId   AND Charges.Status = 32
            OPEN cursor_Travel;
            FETCH NEXT FROM cursor_Travel INTO
	            @TravelFeeId, @ChargeCPTCodeId,@CPTCodeId, @Price, @chargeID,@ChargePrice,@Quantity
            WHILE @@FETCH_STATUS = 0
            BEGIN
                IF (@PhysicianId IS NULL)
	               select @PhysicianId = charges.OrderingPhysicianId from Charges where id = @chargeID

            IF (@BillingSystemStatus = 0)
	            INSERT INTO @CptCodes
	            SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,8 ,@TravelFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

              IF EXISTS(SELECT 1 FROM @CptCodes where CptCodeId is null OR CptCodeId = @CptCodeId)
                    Select @Price = Price, @Quantity = Quantity from @CptCodes where CptCodeId is null OR  CptCodeId = @CptCodeId
              ELSE IF (@ChargeCPTCodeId <> @CPTCodeId)
                    SET @Price = @ChargePrice;

            update [dbo].[Charges]
            Set [OrderingPhysicianId] = @PhysicianId,
            [Price] = @Price,
            [Units] = @Quantity
            Where Id = @chargeID

              DELETE FROM  @CptCodes

            FETCH NEXT FROM cursor_Travel INTO
	            @TravelFeeId, @ChargeCPTCodeId,@CPTCodeId, @Price, @chargeID,@ChargePrice,@Quantity
            END;
            CLOSE cursor_Travel;
            DEALLOCATE cursor_Travel;
            END");
            // @orderIds is a read-only IntegerList table-valued parameter whose column n holds
            // order ids. Only orders with BillingStatus 32 or 64 that also have a Patients row are
            // processed. T-SQL variables are scoped to the batch, so the DECLARE inside the loop
            // does not reset them. The explicit SELECT resets them to NULL for each order; without
            // it, a previous order's payer could leak into the next one. A physician is passed
            // only when the order has exactly one non-null OrderPhysicians entry. Payer and bill
            // type are filled only when BillTo is 0, from the active billing entry with the lowest
            // Position.
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_ReCalculateCharges]
	                @orderIds IntegerList readonly
                AS
                BEGIN
                   SET NOCOUNT ON;
                  DECLARE
                    @OrderId INT,
                    @BillTo INT,
	                @BillingSystemStatus INT,
	                @ClientId INT,
	                @PatientId INT

                DECLARE cursor_orders CURSOR
                FOR   SELECT        o.Id, o.BillingInfoType, o.PatientClientId, o.PatientId,  o.BillingSystemStatus
                FROM            Orders AS o INNER JOIN
                                         Patients ON o.PatientId = Patients.Id
		                WHERE o.Id IN (SELECT n FROM @orderIds) And (BillingStatus = 32 OR BillingStatus = 64) 

                OPEN cursor_orders;
                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId,    @BillingSystemStatus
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


                EXECUTE [dbo].[BillingOrder_ReCalculateBillingRules] 
	                @OrderId
	                ,@PhysicianId
	                ,@BillingSystemStatus

                EXECUTE [dbo].[BillingOrder_ReCalculateChargeTest] 
	                @OrderId
	                ,@BillTo
	                ,@BillTypeId
	                ,@PayerId
	                ,@ClientId
	                ,@PatientId
	                ,@BillingSystemStatus

                EXECUTE [dbo].[BillingOrder_ReCalculateChargeTravelFee] 
	                @OrderId
	                ,@BillTo
	                ,@BillTypeId
	                ,@PayerId
	                ,@ClientId
	                ,@PatientId
	                ,@PhysicianId
	                ,@BillingSystemStatus

                EXECUTE [dbo].[BillingOrder_ReCalculateChargeAdditionalFee] 
	                @OrderId
	                ,@BillTo
	                ,@BillTypeId
	                ,@PayerId
	                ,@ClientId
	                ,@PatientId
	                ,@PhysicianId
	                ,@BillingSystemStatus

                EXECUTE [dbo].[BillingOrder_ReCalculateChargeProcedure]
	                @OrderId
	                ,@BillTo
	                ,@BillTypeId
	                ,@PayerId
	                ,@ClientId
	                ,@PatientId
	                ,@BillingSystemStatus

                EXECUTE [dbo].[BillingOrder_ReCalculateChargeOrganism] 
	                @OrderId
	                ,@BillTo
	                ,@BillTypeId
	                ,@PayerId
	                ,@ClientId
	                ,@PatientId
	                ,@BillingSystemStatus

                EXECUTE [dbo].[BillingOrder_ReCalculateChargeSensitivity] 
	                @OrderId
	                ,@BillTo
	                ,@BillTypeId
	                ,@PayerId
	                ,@ClientId
	                ,@PatientId
	                ,@BillingSystemStatus

		                FETCH NEXT FROM cursor_orders INTO	@OrderId, @BillTo, @ClientId, @PatientId, @BillingSystemStatus
	                END;
                CLOSE cursor_orders;
                DEALLOCATE cursor_orders;
                END");
        }
        
        /// <summary>
        /// Down drops every procedure outright and does not restore any earlier definition that
        /// CREATE OR ALTER in Up may have replaced. After a rollback, none of the eight procedures
        /// exists.
        /// </summary>
        public override void Down()
        {
            // Each DROP PROCEDURE has no IF EXISTS guard. If a procedure is already missing, its
            // statement raises an error, which aborts the rollback before the remaining drops run.
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateCharges]");
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateChargeTest]");
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateChargeTravelFee]");
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateChargeSensitivity]");
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateChargeProcedure]");
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateChargeOrganism]");
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateChargeAdditionalFee]");
            // The rules procedure is dropped last. It is called only by the orchestrator, which is
            // removed first in this sequence.
            Sql("DROP PROCEDURE [dbo].[BillingOrder_ReCalculateBillingRules]");
        }
    }
}
