/*
 * Rewrites the BillingOrder_CalculateBillingRules stored procedure as an Entity Framework 6
 * migration step. Up installs a version whose rule filter depends on the bill-to mode. Down
 * reinstalls a version that accepts a rule when any one of its payer, client, patient or bill-type
 * keys matches. Both versions walk the matching active billing rules newest Id first, claim the
 * order's tests each rule covers, and create charges from the rule's CPT codes when the claimed
 * count fits the rule's range. Claimed tests carry from rule to rule in a table variable, and
 * charges are tracked in a #TempCharges table that the procedure uses but never creates.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118Fixed_CalculateBillingRules_SP : DbMigration
    {
        /// <summary>
        /// Runs when the database migrates forward past this step. The single Sql call uses ALTER
        /// PROCEDURE, so the procedure must already exist or the statement fails. The parameter
        /// list is identical to the one Down restores, so callers need no change between the two
        /// states.
        /// </summary>
        public override void Up()
        {
            // @NonBillable reaches Type 0 charges only through @ChargeStatus. A value of 1 gives
            // status 0, while 0 or NULL gives 1, because a CASE on NULL matches no WHEN and falls
            // to ELSE. @RemainingTypeOUT is read as well as written, so a caller that passes a
            // non-null value gets it back unchanged.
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
        }
        
        /// <summary>
        /// Runs on rollback past this step and alters the procedure back to its earlier body with
        /// the same parameters, so the migration can be reversed without dropping the procedure.
        /// Only the cursor's rule filter differs from Up; claiming, range checks, charge creation
        /// and the returned result are written the same way.
        /// </summary>
        public override void Down()
        {

            // This filter still requires Billto to equal @billto, but then admits a rule when any
            // one key matches: bill type with payer, payer alone, client alone, patient alone, or
            // bill type with a null payer. The keys are not checked against each other. For
            // example, a rule with PayerId 3 and ClientId 8 is chosen here for @payer 3 and
            // @client 5. Up rejects that rule in every mode, because its ClientId is neither null
            // nor a match.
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
                                --DECLARE @testIds IntegerList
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
WHERE Active = 1 and Billto = @billto and
(
(BillTypeId is not null and BillTypeId = @billtype AND PayerId is not null and PayerId = @payer) OR
(PayerId is not null and PayerId = @payer) OR
(ClientId is not null and ClientId = @client) OR
(PatientId is not null and PatientId = @patient) OR
(BillTypeId is not null and BillTypeId = @billtype and PayerId is  null)
	                                  )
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
        }
    }
}
