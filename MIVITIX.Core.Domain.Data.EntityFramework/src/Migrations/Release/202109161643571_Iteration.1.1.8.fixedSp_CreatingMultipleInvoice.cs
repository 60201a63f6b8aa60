/*
 * Changes how multiple insurance invoices are created, so that the caller passes charges already
 * grouped into batches instead of the database computing the batches. Up adds the TupleIntegerList
 * table type and rewrites BillingInvoice_CreateMultipleInsuranceInvoice to take that type. It then
 * drops the batching function BillingInvoice_GetChargesByBatch and redefines
 * BillingOrder_GetCptCodePriceRules. Down recreates the batching function and the list-based
 * procedure, drops the table type, and puts back the earlier price rule query. In both directions
 * the statements are ordered so that nothing is dropped while a procedure still depends on it.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118fixedSp_CreatingMultipleInvoice : DbMigration
    {
        /// <summary>
        /// Steps run in dependency order. The type must exist before the procedure can declare a
        /// parameter of it, and the batching function is dropped only after the rewritten procedure
        /// stops calling it.
        /// </summary>
        public override void Up()
        {
            // Each row carries three integers. The procedure below reads n1 as the order id, n2 as
            // a charge id and n3 as a batch number. Each row therefore places one charge of one
            // order into one batch, and all three columns are NOT NULL.
            Sql(@"CREATE TYPE [dbo].[TupleIntegerList] AS TABLE(
	            [n1] [int] NOT NULL,
	            [n2] [int] NOT NULL,
	            [n3] [int] NOT NULL
                )");

            // Every distinct pair of order and batch in @orders becomes one invoice, made by
            // BillingInvoice_CreateInsuranceInvoice from the charge ids in that pair. Example:
            // rows (10,100,1), (10,101,1), (10,102,2) and (11,200,1) give three calls. The first
            // call gets charges 100 and 101, the second gets 102 and the third gets 200.
            // @chargeIdsbyBatch is emptied after each call so charges never carry into the next
            // invoice. The result set is one column n with one invoice id per call. An empty
            // @orders creates nothing and returns no rows.
            Sql(@"                    --=========================================== STORE PROCEDURES ===================================
                                      ALTER   procedure[dbo].[BillingInvoice_CreateMultipleInsuranceInvoice]
                                        @orders TupleIntegerList READONLY
                                    as
				                    begin
					                        declare @OrderId int,
						                            @PhysicianId int,
								                    @cptCodeId int,
								                    @batch int,
    							                    @invoiceId int

						                    declare @chargeIdsbyBatch IntegerList
						                    declare @invoiceIds IntegerList

							                    declare cursor_batch cursor
							                    for select n1, n3 From @orders group by n1, n3

							                    open cursor_batch;

							                    fetch next from cursor_batch into @OrderId,	@batch 
							                    while @@FETCH_STATUS = 0
							                    begin

							                    insert into @chargeIdsbyBatch
							                    select n2 from @orders where n3 = @batch and n1 = @OrderId

							                    EXECUTE [dbo].[BillingInvoice_CreateInsuranceInvoice]    @invoiceId OUTPUT ,@orderId  ,@chargeIdsbyBatch


							                    insert into @invoiceIds
							                    values(@invoiceId)

							                    delete from @chargeIdsbyBatch

							                    fetch next from cursor_batch into
								                    @OrderId,	@batch 
							                    end;

							                    close cursor_batch;
							                    deallocate cursor_batch;

					                    select n from @invoiceIds
					                    end
                                        GO");

            // Removed because the rewritten procedure no longer calls it. Batching now arrives
            // from the caller through the n3 column.
            Sql(@"DROP FUNCTION [dbo].[BillingInvoice_GetChargesByBatch]");

            // @BillTo selects the party: 0 means insurance, 1 means client and 2 means patient.
            // @ChargeType picks which rule column must equal @ChargeId: 1 means test, 2 additional
            // fee, 4 procedure, 8 travel fee, 16 organism and 32 sensitivity, and any other value
            // falls back to test. Only active rules whose EffectiveDate has passed qualify.
            // Insurance rules must also match bill type, payer, client and patient, each through
            // its All flag or a link row. Client and patient rules check only client and patient.
            // Every matching rule is returned, priced from the link table's Price. Example:
            // @BillTo 1, @ChargeType 4 and @ChargeId 7 match an active client rule with
            // ProcedureId 7 and AllPatients 1 that links the client.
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
                SELECT      bpr.Id, cpt.CptCodeId, cpt.Price, cpt.QuantitY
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
        /// Runs in the reverse order of Up. The batching function is recreated before the procedure
        /// that calls it, and the procedure is switched back to IntegerList parameters before
        /// TupleIntegerList is dropped.
        /// </summary>
        public override void Down()
        {
                        // Splits one order's charges for a physician into batches of at most
                        // @dxMax distinct diagnoses. The charges are taken by descending Id, and a
                        // NULL @cptCodeId means every CPT code is included. Each charge adds up to
                        // four diagnoses to the running set, and NULLs are ignored when counting.
                        // When the count exceeds @dxMax, the batch number rises, and the set
                        // restarts with only that charge's diagnoses. Example: with @dxMax 4,
                        // charges with diagnoses {1,2} and {3,4} share batch 1. A third charge
                        // with {5} makes five, so it opens batch 2 and the set becomes {5}.
                        Sql(@"
                    --=========================================== FUNCTIONS ===================================
                    CREATE OR ALTER FUNCTION [dbo].[BillingInvoice_GetChargesByBatch] (
                        @OrderId int,
	                    @OrderPhysicianId int,
	                    @cptCodeId int null,
	                    @chargeIds IntegerList readonly,
	                    @dxMax int)
	                       RETURNS  @ChargeToInsert  TABLE 
                      (
                          OrderId INT,
	                      ChargeId INT,
	                      currentBatch INT
                      ) AS
                      BEGIN

			                    declare @diagnosis table(dxId int)
			                    declare @chargeId int, @diagnosisId1 int, @diagnosisId2 int, @diagnosisId3 int, @diagnosisId4 int, @currentDx int
			                    declare @currentBatch int
			                    set  @currentBatch = 1

				                    DECLARE cursor_charges CURSOR
				                    FOR   SELECT        Charges.Id, ChargeInsuranceDiagnosis.PermittedDiagnosis1Id, ChargeInsuranceDiagnosis.PermittedDiagnosis2Id, ChargeInsuranceDiagnosis.PermittedDiagnosis3Id, ChargeInsuranceDiagnosis.PermittedDiagnosis4Id
				                    FROM            Charges LEFT OUTER JOIN
											                     ChargeInsuranceDiagnosis ON Charges.Id = ChargeInsuranceDiagnosis.Id
					                    Where charges.Id in (Select n from @chargeIds) AND charges.OrderId = @OrderId and Charges.OrderingPhysicianId = @OrderPhysicianId and (@cptCodeId is  null or ( @cptcodeId is not null and CptCode_Id = @cptcodeId) )
					                    Order by Charges.Id desc

						                    OPEN cursor_charges;
						                    FETCH NEXT FROM cursor_charges INTO	@chargeId, @diagnosisId1, @diagnosisId2, @diagnosisId3, @diagnosisId4
							                    WHILE @@FETCH_STATUS = 0
							                    BEGIN
										                    insert into @diagnosis
										                    values (@diagnosisId1),(@diagnosisId2),(@diagnosisId3),(@diagnosisId4)


										                     Select @currentDx = count(1) from  (Select dxId from @diagnosis where dxId is not null group by dxId) as distinct1
										                     if (@currentDx > @dxMax)
										                     BEGIN
											                    set @currentBatch = @currentBatch + 1

											                    delete FROM @diagnosis

											                    insert into @diagnosis
											                    values (@diagnosisId1),(@diagnosisId2),(@diagnosisId3),(@diagnosisId4)

									                     END
  										                    insert into @ChargeToInsert (OrderId, ChargeId, currentBatch) values(@OrderId,@chargeId,@currentBatch )



							                    FETCH NEXT FROM cursor_charges INTO		@chargeId, @diagnosisId1, @diagnosisId2, @diagnosisId3, @diagnosisId4
						                    END;
					                    CLOSE cursor_charges;
					                    DEALLOCATE cursor_charges;
			                    Return
                      END
                      GO
                      
                ");

            // Groups the charges that appear in both id lists by order and ordering physician.
            // When @MultipleCPTCode is 1, it also groups by CPT code. Otherwise CPTCodeId stays
            // NULL, so the batching function takes every CPT code of the group. For each group,
            // the function's batches are appended to @chargeByBatch. Then one invoice is created
            // per batch number, with the charges filtered to the current order. The inner cursor
            // is declared, closed and deallocated on every outer pass so the same name can be
            // declared again. The invoice ids are returned as one column n.
            Sql(@"
                    --=========================================== STORE PROCEDURES ===================================
                   CREATE OR ALTER procedure[dbo].[BillingInvoice_CreateMultipleInsuranceInvoice]
                                        @orderIds IntegerList readonly,
					                    @chargesIds IntegerList readonly,
					                    @maxDiagnoses int,
					                    @MultipleCPTCode bit
                                    as
				                    begin
				                    
					                        declare @OrderId int,
						                            @PhysicianId int,
								                    @cptCodeId int,
								                    @batch int,
    							                    @invoiceId int

						                    declare @chargeIdsbyBatch IntegerList
						                    declare @invoiceIds IntegerList
						                    declare @chargeByBatch  TABLE 
						                      (
							                      OrderId INT,
							                      ChargeId INT,
							                      currentBatch INT
						                      )

						                    declare @orderInsurance TABLE (OrderId INT, OrderingPhysicianId INT, CPTCodeId INT NUll)

						                    if (@MultipleCPTCode = 1)
						                      insert into @orderInsurance (OrderId, OrderingPhysicianId, CPTCodeId)
						                      Select c.OrderId, c.OrderingPhysicianId, c.CptCode_Id from charges c where Id in (Select n from @chargesIds) and OrderId in (Select n from @orderIds)
						                      group by c.OrderId, c.OrderingPhysicianId, c.CptCode_Id
                                            else
						                      insert into @orderInsurance (OrderId, OrderingPhysicianId)
						                      Select c.OrderId, c.OrderingPhysicianId from charges c where Id in (Select n from @chargesIds) and OrderId in (Select n from @orderIds)
						                      group by c.OrderId, c.OrderingPhysicianId					

					                    declare cursor_orders cursor
					                    for Select OrderId, OrderingPhysicianId, CPTCodeId From @orderInsurance

		                    
						                    open cursor_orders;

						                    fetch next from cursor_orders into 	@OrderId, @PhysicianId , @cptCodeId
						                    while @@FETCH_STATUS = 0
						                    begin

						                    insert into @chargeByBatch (OrderId, ChargeId, currentBatch )
						                    Select OrderId, ChargeId, currentBatch FROM BillingInvoice_GetChargesByBatch (@OrderId, @PhysicianId,@cptCodeId, @chargesIds, @maxDiagnoses)

							                    declare cursor_batch cursor
							                    for Select currentBatch from @chargeByBatch group by currentBatch

							                    open cursor_batch;

							                    fetch next from cursor_batch into 	@batch 
							                    while @@FETCH_STATUS = 0
							                    begin

							                    insert into @chargeIdsbyBatch
							                    select ChargeId from @chargeByBatch where currentBatch = @batch and OrderId = @OrderId

							                    EXECUTE [dbo].[BillingInvoice_CreateInsuranceInvoice]    @invoiceId OUTPUT ,@orderId  ,@chargeIdsbyBatch


							                    insert into @invoiceIds
							                    values(@invoiceId)

							                    delete from @chargeIdsbyBatch

							                    fetch next from cursor_batch into
								                    @batch
							                    end;

							                    close cursor_batch;
							                    deallocate cursor_batch;



						                    fetch next from cursor_orders into
							                    @OrderId, @PhysicianId, @cptCodeId
						                    end;

						                    close cursor_orders;

						                    deallocate cursor_orders;


						                    select n from @invoiceIds
					                    end
                            GO
                ");

            // SQL Server refuses to drop a table type that a procedure parameter still uses, so
            // this runs only after the procedure has been redefined on IntegerList.
            Sql(@"DROP TYPE [dbo].[TupleIntegerList]");

            // Returns at most one matching rule, priced from BillingCptCodes.Price rather than
            // from the link row. It does not filter on Active. Client and patient rules here also
            // require AllBillTypes and AllPayers to be 0. The @BillTo and @ChargeType codes have
            // the same meaning as in the Up definition.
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
            SELECT Top 1        bpr.Id, cpt.CptCodeId, BillingCptCodes.Price, cpt.QuantitY
            FROM            BillingPriceRules AS bpr INNER JOIN
                                     M2MBillingPriceRuleCptCode AS cpt ON bpr.Id = cpt.BillingPriceRuleId INNER JOIN
                                     BillingCptCodes ON cpt.CptCodeId = BillingCptCodes.Id
	            WHERE bpr.EffectiveDate <= GETDATE()  AND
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
				            bpr.AllBillTypes = 0 and bpr.AllPayers = 0  and
				            (bpr.AllClients = 1	OR (bpr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRuleClient rc WHERE rc.BillingPriceRule_Id = bpr.Id AND rc.Client_Id = @ClientID))) and
				            (bpr.AllPatients = 1	OR (bpr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRulePatient rp WHERE rp.BillingPriceRule_Id = bpr.Id AND rp.Patient_Id = @PatientId)))) OR
				            ((bpr.BillToPatient = 1 AND @BillTo = 2) and
				            bpr.AllBillTypes = 0 and bpr.AllPayers = 0  and
				            (bpr.AllClients = 1	OR (bpr.AllClients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRuleClient rc WHERE rc.BillingPriceRule_Id = bpr.Id AND rc.Client_Id = @ClientID))) and
				            (bpr.AllPatients = 1	OR (bpr.AllPatients = 0 AND Exists(SELECT 1 FROM M2MBillingPriceRulePatient rp WHERE rp.BillingPriceRule_Id = bpr.Id AND rp.Patient_Id = @PatientId)))))

               RETURN
            END");
        }
    }
}
