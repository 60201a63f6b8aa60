/*
 * Up installs a stored procedure that builds a price list for an order from three lists of ids
 * (tests, additional fees, travel fees) and a billing context, and Down removes it. For each id
 * the procedure first takes the rows returned by the BillingOrder_GetCptCodePriceRules function.
 * If that gives none, it falls back to the item's own CPT code links or price. It returns one row
 * per priced line, with Type 0 for tests, 1 for additional fees and 2 for travel fees.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddSp_GetPriceCharges : DbMigration
    {
        /// <summary>
        /// Uses CREATE OR ALTER, so running this when the procedure already exists replaces its
        /// body instead of failing. The three id lists use the IntegerList table type, read through
        /// its n column, so that type must exist in the database first.
        /// </summary>
        public override void Up()
        {
            // Each cursor pass clears @CptCodes at its end because the IF NOT EXISTS check looks
            // at the whole table; without the DELETE, one item's rows would block the next item's
            // fallback and be copied into the price list again. The function gets 1 for tests, 2
            // for additional fees and 8 for travel fees. A test with no rule rows but two linked
            // CPT codes yields two Type 0 rows, each with that code's price and the link's
            // quantity. A test with no links yields one row with the test's own price, 1 unit and
            // a null CPT code. An additional fee with no links yields a price 0, 1 unit row. A
            // travel fee falls back only through its own CPT code, so one without a matching code
            // yields no row. The final insert of each loop inner-joins the item's table, so ids
            // missing from Tests, BillingAditionalFees or BillingTravelFees produce nothing. The
            // LEFT JOIN to BillingCptCodes keeps rows whose CptCodeId is null. Duplicate ids are
            // each processed and give duplicate rows.
            Sql(@"CREATE OR ALTER   PROCEDURE [dbo].[BillingOrder_GetPriceCharges]
	                @testIds IntegerList readonly,
						@additionalIds IntegerList readonly,
						@travelFeeIds IntegerList readonly,
						@BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int
                AS
					BEGIN
					DECLARE @PriceList TABLE (Id INT, Type INT, Description VARCHAR(50), Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Units INT , CptCode varchar(10))
					DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Units INT, EntityId INT )
					DECLARE @TestId INT
					DECLARE @CptCode VARCHAR(10)
					--Cuersor para calcular los precios de los Tests
					DECLARE cursor_test CURSOR
	                FOR SELECT n  FROM @testIds 
	                OPEN cursor_test;
	                FETCH NEXT FROM cursor_test INTO @TestId
	                WHILE @@FETCH_STATUS = 0
	                BEGIN

					
					INSERT INTO @CptCodes (Price_RuleId,CptCodeId,Price,Units,EntityId)
	                SELECT Price_RuleId,CptCodeId,Price,Quantity,@TestId FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,1 ,@TestId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

	                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
	                  BEGIN
	                    IF EXISTS(SELECT 1 FROM  M2MBillingCptCodeTest WHERE TestId = @TestId)
							INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Units,EntityId)
							SELECT nULL, mcpt.BillingCptCodeId, cpt.Price,mcpt.Quantity, mcpt.TestId
							FROM  M2MBillingCptCodeTest mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
							WHERE mcpt.TestId = @TestId
    					ELSE
							INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Units, EntityId)
							SELECT nULL, NULL, t.Price,1, t.Id
							FROM  Tests t 
							WHERE t.Id = @TestId
	                  END
					INSERT INTO @PriceList (Id,Type,Description,Price_RuleId,CptCodeId,Price,Units,CptCode)
					SELECT Tests.Id,0,Tests.Name,cptCodes.Price_RuleId,cptCodes.CptCodeId,cptCodes.Price,cptCodes.Units,cpt.Code FROM @CptCodes cptCodes INNER JOIN Tests ON Tests.Id = cptCodes.EntityId LEFT JOIN BillingCptCodes cpt ON cptCodes.CptCodeId = cpt.Id
					DELETE FROM @CptCodes
					FETCH NEXT FROM cursor_test INTO @TestId
	                END;
	                CLOSE cursor_test;
	                DEALLOCATE cursor_test;
					--Cursor para calcular los precios de los Additional Fee
					DECLARE @AdditionalFeeId INT
					DECLARE cursor_Additional CURSOR
	                FOR SELECT n  FROM @additionalIds 
	                OPEN cursor_Additional;
	                FETCH NEXT FROM cursor_Additional INTO @AdditionalFeeId
	                WHILE @@FETCH_STATUS = 0
	                BEGIN
					  INSERT INTO @CptCodes (Price_RuleId,CptCodeId,Price,Units,EntityId)
					  SELECT Price_RuleId,CptCodeId,Price,Quantity,@AdditionalFeeId FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,2 ,@AdditionalFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)
					  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
					  BEGIN
							IF EXISTS(SELECT 1 FROM  M2MBillingAditionalFeeCptCode WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
								INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Units,EntityId)
								SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity,mcpt.BillingAditionalFeeId
								FROM  M2MBillingAditionalFeeCptCode mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
								WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId
						  ELSE
			      				INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Units,EntityId)
								SELECT NULL, NULL,  0, 1, @AdditionalFeeId
					  END
					INSERT INTO @PriceList (Id,Type,Description,Price_RuleId,CptCodeId,Price,Units,CptCode)
					SELECT BillingAditionalFees.Id,1,BillingAditionalFees.Name,cptCodes.Price_RuleId,cptCodes.CptCodeId,cptCodes.Price,cptCodes.Units,cpt.Code FROM @CptCodes cptCodes INNER JOIN BillingAditionalFees ON BillingAditionalFees.Id = cptCodes.EntityId LEFT JOIN BillingCptCodes cpt ON cptCodes.CptCodeId = cpt.Id
					DELETE FROM @CptCodes
					FETCH NEXT FROM cursor_Additional INTO @AdditionalFeeId
	                END;
	                CLOSE cursor_Additional;
	                DEALLOCATE cursor_Additional;

					--Cursor para calcular los precios de los travel Feel
					DECLARE @TravelFeeId INT
					DECLARE cursor_Travel CURSOR
	                FOR SELECT n  FROM @travelFeeIds 
	                OPEN cursor_Travel;
	                FETCH NEXT FROM cursor_Travel INTO @TravelFeeId
	                WHILE @@FETCH_STATUS = 0
	                BEGIN
					INSERT INTO @CptCodes(Price_RuleId,CptCodeId,Price,Units,EntityId)
					SELECT Price_RuleId,CptCodeId,Price,Quantity,@TravelFeeId FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,8 ,@TravelFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)
	                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
	                  BEGIN
	                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Units, EntityId)
						SELECT  NULL,  BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, 1, BillingTravelFees.Id
						FROM            BillingTravelFees INNER JOIN
												 BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
						WHERE 	BillingTravelFees.Id = @TravelFeeId
	                  END
					INSERT INTO @PriceList (Id,Type,Description,Price_RuleId,CptCodeId,Price,Units,CptCode)
					SELECT BillingTravelFees.Id,2,BillingTravelFees.Name,cptCodes.Price_RuleId,cptCodes.CptCodeId,cptCodes.Price,cptCodes.Units,cpt.Code FROM @CptCodes cptCodes INNER JOIN BillingTravelFees ON BillingTravelFees.Id = cptCodes.EntityId LEFT JOIN BillingCptCodes cpt ON cptCodes.CptCodeId = cpt.Id
					DELETE FROM @CptCodes
					FETCH NEXT FROM cursor_Travel INTO @TravelFeeId
	                END;
	                CLOSE cursor_Travel;
	                DEALLOCATE cursor_Travel;

					--Devolvemos la lista de precios
					Select Id,Type,Description,Price_RuleId,CptCodeId,Price,Units,CptCode from @PriceList
					END");
        }
        
        /// <summary>
        /// Drops the procedure outright, so after rolling back no version of
        /// BillingOrder_GetPriceCharges remains.
        /// </summary>
        public override void Down()
        {
            Sql("DROP PROCEDURE [dbo].[BillingOrder_GetPriceCharges]");
        }
    }
}
