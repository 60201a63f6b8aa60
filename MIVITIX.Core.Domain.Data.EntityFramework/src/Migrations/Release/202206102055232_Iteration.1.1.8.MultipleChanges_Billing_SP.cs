/*
 * Replaces four billing database objects by running raw T-SQL through Entity Framework's
 * DbMigration.Sql. The first is a procedure that marks which tests under an order's panels are
 * billed on their own, and the second is a function that lays out a modifier rule's modifiers as
 * one row. The third is a procedure that creates an insurance invoice for one order, and the
 * fourth is a function that picks a CPT code price for a charge. None of the four calls another,
 * but they use tables, the IntegerList table type and procedures that must already exist in the
 * database.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118MultipleChanges_Billing_SP : DbMigration
    {
        public override void Up()
        {
            // The order's tests, minus @ExcludeTEsts, feed a cursor over each qualifying panel,
            // using that panel's highest-Id rule. The cursor yields only panels present in @Rules,
            // so the TOP 1 lookup always finds a row. Type 8 panels write their Level 1 children;
            // Type 16 panels write their Level 1 children and the Level 2 tests under them. With
            // AllTEst 1 these get Exclude 0, except Type 8 children of a Type 16 panel, which keep
            // 1. Otherwise all get 1, then the rule's listed tests are set to 0. The panel itself
            // always gets Exclude 1. Example: Type 8 panel 100 with children 101 and 102, AllTEst
            // 0 and 102 listed, gives (101,1), (102,0), (100,1).
            Sql(@"
                    CREATE OR ALTER     PROC [dbo].[BillingOrder_CalculatePanelBillingRule]
                    @OrderId INT,
                    @BillTo INT,
	                @BillTypeId INT,
	                @PayerId INT,
	                @ClientId INT,
	                @PatientId INT,
	                @ExcludeTEsts INTEGERLIST ReadONLY
                    
                AS
                BEGIN
		                DECLARE @ResultTable TABLE(TestId INT, Exclude BIT)


		                DECLARE @Tests TABLE(TestId INT, Type INT, Level INT, ParentId INT)
		                INSERT INTO @Tests
		                SELECT M2MOrderTest.TEstId, Tests.Type , M2MOrderTest.Level, M2MOrderTest.ParentTestId   FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
		                WHERE M2MOrderTest.OrderId = @OrderId and M2MOrderTest.TEstId NOT IN (SELECT n from @ExcludeTEsts)



		                DECLARE @Rules TABLE(Id INT, PanelId INT, AllTEst BIT)
		                INSERT INTO @Rules
		                Select r.Id, r.PanelId, r.AllTest from PanelBillingRuleS r
		                WHERE (r.EffectiveDate is not null and r.EffectiveDate <= GETUTCDATE()) AND
			                  (r.PanelId IN (SELECT TestId FROM @Tests Where (Type = 8 OR Type = 16) AND Level = 0 )) AND
			                  ((@BillTo = 0 and r.BillToInsurance = 1) OR (@BillTo = 1 and r.BillToClient = 1) OR (@BillTo = 2 and r.BillToPatient = 1 )) AND
			                  ((r.BillToInsurance = 0 OR r.AllBillTypes = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRuleBillType mBillType WHERE mBillType.PanelBillingRule_Id = r.Id AND mBillType.BillingBillType_Id = @BillTypeId)) and
			                  (r.AllClients = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRuleClient mClient WHERE mClient.PanelBillingRule_Id = r.Id AND mClient.Client_Id = @ClientId)) and
			                  (r.BillToInsurance = 0 OR r.AllPayers = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRulePayer mPayer WHERE mPayer.PanelBillingRule_Id = r.Id AND mPayer.BillingPayer_Id = @PayerId)) and
			                  ( r.AllPatients = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRulePatient mPatient WHERE mPatient.PanelBillingRule_Id = r.Id AND mPatient.Patient_Id = @PatientId))) 


		                DECLARE
			                @ID int,
			                @Type int

		                DECLARE cursor_test CURSOR
		                FOR SELECT TestId, Type FROM @Tests Where (Type = 8 OR Type = 16) AND Level = 0  AND TestId IN (Select PanelId from  @Rules )

		                OPEN cursor_test;

		                FETCH NEXT FROM cursor_test INTO
			                @ID, @Type

		                WHILE @@FETCH_STATUS = 0
		                BEGIN
		                  DECLARE  @AllTEst BIT, @RuleId INT
		                  SELECT TOP 1 @RuleId = Id, @AllTEst = AllTEst FROM @Rules WHERE PanelId = @ID
		                  ORDER BY Id DESC

		                  IF (@Type = 8)
		                  BEGIN
			                 IF (@AllTEst = 1)
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId = @ID and Level = 1
			                  ELSE
			                  BEGIN
	  				                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID and Level = 1

					                 UPDATE @ResultTable 
					                 SET Exclude = 0
					                 WHERE TestId IN
					                 (
					                   SELECT pnel.Test_Id FROM M2MPanelBillingRuleTest pnel WHERE pnel.PanelBillingRule_Id = @RuleId
					                 )
			                  END

			                  INSERT INTO @ResultTable
			                  VALUES(@ID,1)

		                  END
		                 ELSE IF (@Type = 16)
		                 BEGIN
			                  IF (@AllTEst = 1)
			                  BEGIN
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId IN (SELECT TestId FROM @Tests WHERE ParentId = @ID	) and Level = 2

   					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId = @ID	AND Level = 1 AND Type <> 8

					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID	AND Level = 1 AND Type = 8
			                  END
			                  ELSE
			                  BEGIN
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId IN (SELECT TestId FROM @Tests WHERE ParentId = @ID	) and Level = 2

   					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID	AND Level = 1 

					                 UPDATE @ResultTable 
					                 SET Exclude = 0
					                 WHERE TestId IN
					                 (
					                   SELECT pnel.Test_Id FROM M2MPanelBillingRuleTest pnel WHERE pnel.PanelBillingRule_Id = @RuleId
					                 )
			                  END

			                  INSERT INTO @ResultTable
			                  VALUES(@ID,1)
		                 END
                 
		                FETCH NEXT FROM cursor_test INTO
			                @ID, @Type
		                END;

		                CLOSE cursor_test;

		                DEALLOCATE cursor_test;

		                SELECT TestId, Exclude FROM @ResultTable

                END
");
            
            // The function returns exactly one row for any @RuleId. It holds up to four of the
            // rule's modifier ids, numbered by ascending BillingModifier_Id and spread into Modi1
            // to Modi4, with NULL where fewer exist. The INSERT fills columns by position, so the
            // DiagnosisId aliases do not name the output. Example: modifiers 7, 3 and 12 give
            // Modi1 3, Modi2 7, Modi3 12 and Modi4 NULL; a rule with no modifiers gives @RuleId
            // and four NULLs.
            Sql(@"CREATE OR ALTER FUNCTION [dbo].[BillingOrder_GetFormattedModifierRules] (    

                @RuleId INT)
            RETURNS @Modifiers TABLE
            (
                RuleId INT, Modi1 INT, Modi2 INT, Modi3 INT, Modi4 INT
                ) AS
                BEGIN
                 DECLARE @ModifierTable TABLE(modifierId INT, RowNumber INT)


                    INSERT INTO @ModifierTable
                        SELECT TOP 4 m2m.BillingModifier_Id, ROW_NUMBER() OVER(
                        ORDER BY m2m.BillingModifier_Id
                        ) row_num
                        FROM M2MBillingModifierRuleModifier m2m
                        WHERE m2m.BillingModifierRule_Id = @RuleId

                    INSERT INTO @Modifiers
                        SELECT @RuleId as ModifierRuleId, 
                    (SELECT modifierId FROM @ModifierTable WHERE RowNumber = 1) AS DiagnosisId1,
                    (SELECT modifierId FROM @ModifierTable WHERE RowNumber = 2) AS DiagnosisId2,
                    (SELECT modifierId FROM @ModifierTable WHERE RowNumber = 3) AS DiagnosisId3,
                    (SELECT modifierId FROM @ModifierTable WHERE RowNumber = 4) AS DiagnosisId4

                    RETURN
                END");
            
            // The procedure reads the bill type and payer from the order's active billing
            // information with the lowest Position; if there is none, both variables stay NULL.
            // The SCOPE_IDENTITY of the new BillingTransactions row becomes the shared Id of the
            // BillingInvoices and BillingInvoicesInsuarance rows, and EDIStatus starts at 0. The
            // single @orderId is wrapped in an IntegerList so the list-based procedures can take
            // it. Invoice rows must exist before orders, invoice data and the secret code are
            // attached to @invoiceId. Charges are set to status 2 before
            // BillingInvoice_CheckOrderStatus, so the charges just billed no longer count as
            // pending. The new id is returned both through @invoiceId and as a one-column result
            // set.
            Sql(@"
                    --=========================================== STORE PROCEDURES ===================================
                        CREATE OR ALTER procedure[dbo].[BillingInvoice_CreateInsuranceInvoice]
                                            @invoiceId INT OUTPUT,
                                            @orderId INT,
                                            @chargeIds IntegerList readonly
                                        as
                                        begin
                                            -- variable declarations
                                            declare @date DATETIME;
                                            declare @transaction_type INT;
                                            declare @status INT;
                                            declare @transactionCode varchar(20)
                                            declare @transactionAmount dec(18, 2)
					                        declare @BillTypeId INT
					                        declare @PayerId INT

                                            -- default values
                                            set @status = 0;
                                            set @date = CURRENT_TIMESTAMP;
                                                set @transaction_type = 0;

					                        SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					                        WHERE mb.OrderId = @OrderId AND mb.Active = 1 AND pbi1.Active = 1
					                        ORDER BY mb.Position asc

                                            -- getting transaction code
                                            execute @transactionCode = BillingInvoice_GetTransactionCode 'INV', @date

                                            -- getting transaction amount
                                            execute @transactionAmount = BillingInvoice_GetTransactionAmount @chargeIds

                                            -- transaction base insert
                                            insert into BillingTransactions(Amount,
                                                                            Date,
                                                                            Code,
                                                                            TransactionType,
                                                                            TransactionBillTypeId,
													                        TransactionPayerId,
                                                                            Active,
                                                                            CreatedDate,
                                                                            LastModifiedDate)
                                            values(@transactionAmount, @date, @transactionCode, @transaction_type, @BillTypeId, @PayerId, 1, @date, @date)
                                            set @invoiceId = SCOPE_IDENTITY()

                                            -- transaction billing invoice
                                            insert into BillingInvoices(Id)
                                            values(@invoiceId)

                                            -- transaction billing invoice for Insurance
					                        insert into BillingInvoicesInsuarance (Id, BillTypeId, PayerId,EDIStatus )
					                        values(@invoiceId, @BillTypeId, @PayerId, 0)


					                        declare @orderIds IntegerList
					                        insert into @orderIds values (@orderId)
                                            -- relate invoice with its orders
                                            execute BillingInvoice_AddInvoiceOrders @invoiceId, @orderIds

                                            -- add billing invoice data
                                            execute BillingInvoice_AddBillingInvoiceData @invoiceId, @date, @chargeIds

                                            -- change charge status as billed
                                            execute BillingInvoice_SetChargeStatus 2, @date, @chargeIds

                                            -- check order status
                                            -- if an order has pending charges, set as partially billed. if not then set as fully billed
                                            execute BillingInvoice_CheckOrderStatus @orderIds

                                            -- check pending credits for clients and apply them
                                           -- execute BillingInvoice_CheckAndApplyCredits @invoiceId, @clientId, @date

                                            -- check intentional zero price
                                            -- if all its invoice data are zero price by price rule, then invoice goes directly to paid status
                                            execute BillingInvoice_IntentionalZeroPriceProcess @invoiceId

                                            -- generate invoice secret code
                                            execute BillingInvoice_GenerateSecretCode @invoiceId

                                            select @invoiceId
                                        end
                            GO
                ");
            
            // The function returns at most one row, or an empty table when nothing matches. Among
            // active rules with EffectiveDate not later than GETDATE(), which is server local time
            // unlike the UTC check in the panel procedure, it takes the highest-Id match with one
            // of its CPT code rows. @ChargeType picks which rule column must equal @ChargeId: 1
            // TestId, 2 AdditionalFeeId, 4 ProcedureId, 8 TravelFeeId, 16 OrganismId, 32
            // SensitivityId, and any other value TestId. So @ChargeType 4 with @ChargeId 55
            // matches rules whose ProcedureId is 55. Insurance rules must also match the bill
            // type, payer, client and patient lists, while client and patient rules check only the
            // client and patient lists.
            Sql(@"ALTER   FUNCTION [dbo].[BillingOrder_GetCptCodePriceRules] (    @BillTo int,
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
                SELECT  Top 1    bpr.Id, cpt.CptCodeId, cpt.Price, cpt.QuantitY
                FROM            BillingPriceRules AS bpr INNER JOIN
                                         M2MBillingPriceRuleCptCode AS cpt ON bpr.Id = cpt.BillingPriceRuleId INNER JOIN
                                         BillingCptCodes ON cpt.CptCodeId = BillingCptCodes.Id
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
                   RETURN
                END");
            
        }
        
        /// <summary>
        /// Down contains no steps, so rolling back past this migration leaves the four objects as
        /// Up left them.
        /// </summary>
        public override void Down()
        {
        }
    }
}
