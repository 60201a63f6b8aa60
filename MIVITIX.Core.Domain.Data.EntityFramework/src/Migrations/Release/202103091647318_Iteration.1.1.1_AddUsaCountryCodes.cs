namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118StoredProced_CreateInvoiceInsurance : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118StoredProced_CreateInvoiceInsurance));

        string IMigrationMetadata.Id
        {
            get { return "202107281441048_Iteration.1.1.8.StoredProced_CreateInvoiceInsurance"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            #region "execute statements for CORE SPS FUNCTION"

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
											values(@invoiceId, @BillTypeId, @PayerId, 1)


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
            #endregion
            
        }
        
        public override void Down()
        {
            Sql("DROP PROCEDURE [dbo].[BillingInvoice_CreateMultipleInsuranceInvoice]");
            Sql("DROP PROCEDURE [dbo].[BillingInvoice_CreateInsuranceInvoice] ");
            Sql("DROP FUNCTION [dbo].[BillingInvoice_GetChargesByBatch]");
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118MicroResultsInstrumentId : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118MicroResultsInstrumentId));

        string IMigrationMetadata.Id
        {
            get { return "202107281505392_Iteration.1.1.8.MicroResultsInstrumentId"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        public override void Up()
        {
            AddColumn("dbo.MicrobiologyFinalResults", "InstrumentId", c => c.Int());
            AddColumn("dbo.MicrobiologyPreliminaryResults", "InstrumentId", c => c.Int());
            CreateIndex("dbo.MicrobiologyFinalResults", "InstrumentId");
            CreateIndex("dbo.MicrobiologyPreliminaryResults", "InstrumentId");
            AddForeignKey("dbo.MicrobiologyFinalResults", "InstrumentId", "dbo.Instruments", "Id");
            AddForeignKey("dbo.MicrobiologyPreliminaryResults", "InstrumentId", "dbo.Instruments", "Id");
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.MicrobiologyPreliminaryResults", "InstrumentId", "dbo.Instruments");
            DropForeignKey("dbo.MicrobiologyFinalResults", "InstrumentId", "dbo.Instruments");
            DropIndex("dbo.MicrobiologyPreliminaryResults", new[] { "InstrumentId" });
            DropIndex("dbo.MicrobiologyFinalResults", new[] { "InstrumentId" });
            DropColumn("dbo.MicrobiologyPreliminaryResults", "InstrumentId");
            DropColumn("dbo.MicrobiologyFinalResults", "InstrumentId");
        }
    }
}
