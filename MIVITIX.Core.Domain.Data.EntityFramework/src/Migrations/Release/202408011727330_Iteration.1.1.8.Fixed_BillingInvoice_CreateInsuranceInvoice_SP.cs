/*
 * Redefines the SQL Server stored procedure BillingInvoice_CreateInsuranceInvoice through an
 * Entity Framework 6 migration, whose Id and Target model metadata come from the generated partial
 * class. Both directions use CREATE OR ALTER, so each runs whether or not the procedure already
 * exists. Up installs a version that copies the insured person's and policy details from the
 * order's first linked patient billing information into the insurance invoice row. Down reinstalls
 * the earlier body, which stores only the id, bill type, payer and EDI status. Apart from that one
 * insert, the two bodies match, so the invoice creation sequence and the calls to the other
 * BillingInvoice procedures are the same either way.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118Fixed_BillingInvoice_CreateInsuranceInvoice_SP : DbMigration
    {
        /// <summary>
        /// Sends the new procedure text as a single Sql operation. No table data is touched, so
        /// insurance invoices created before this migration keep whatever insured fields they
        /// already had. Callers pass an order id and an IntegerList table of charge ids. They get
        /// the new invoice id both through the OUTPUT parameter and as a one-row result set from
        /// the final select.
        /// </summary>
        public override void Up()
        {
            // Inside the procedure the order of steps matters. The BillingTransactions row is
            // inserted first because SCOPE_IDENTITY then returns the identity that BillingInvoices
            // and BillingInvoicesInsuarance reuse as their own Id. Bill type and payer come from
            // the billing information with the lowest Position for the order: with distinct
            // positions 1 and 2 linked, row 1 supplies them, and the INSERT ... SELECT TOP (1)
            // with the same ordering copies the insured fields from that same row. If the order
            // has no linked billing information, both variables stay null and the SELECT inserts
            // no insurance row. The single order id is then wrapped in an IntegerList so the
            // procedures that take order lists can be reused.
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
                                            declare @transactionAmount dec(18, 2)
					                        declare @BillTypeId INT
					                        declare @PayerId INT

                                            -- default values
                                            set @status = 0;
                                            set @date = GETUTCDATE();
                                                set @transaction_type = 0;

					                        SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					                        WHERE mb.OrderId = @OrderId 
					                        ORDER BY mb.Position asc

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
                                            values(@transactionAmount, @date, null, @transaction_type, @BillTypeId, @PayerId, 1, @date, @date)
                                            set @invoiceId = SCOPE_IDENTITY()

                                            -- transaction billing invoice
                                            insert into BillingInvoices(Id)
                                            values(@invoiceId)

                                            -- transaction billing invoice for Insurance
					                        insert into BillingInvoicesInsuarance           
						                                   ([Id]
						                                   ,[BillTypeId]
						                                   ,[PayerId]
						                                   ,[EDIStatus]
						                                   ,[InsuranceId]
						                                   ,[InsurancePlan]
						                                   ,[InstanceGroupId]
						                                   ,[AditionalOptions]
						                                   ,[InsuredLastName]
						                                   ,[InsuredFirstName]
						                                   ,[InsuredMiddleName]
						                                   ,[InsuredAddress]
						                                   ,[InsuredGender]
						                                   ,[InsuredCountryId]
						                                   ,[InsuredStateId]
						                                   ,[InsuredCityId]
						                                   ,[InsuredZipCodeId]
						                                   ,[InsuredZipCodeExtra]
						                                   ,[InsuredBirthDate]
						                                   ,[InsuredRelationship]
						                                   ,[InsuredPhone])
							                                SELECT        TOP (1) 
							                                @invoiceId
							                                ,@BillTypeId
							                                ,@PayerId
							                                ,0
							                                ,PBI.InsuranceId
							                                ,PBI.InsurancePlan
							                                ,PBI.InstanceGroupId
							                                ,PBI.AditionalOptions
							                                ,PBI.InsuredLastName
							                                ,PBI.InsuredFirstName
							                                ,PBI.InsuredMiddleName
							                                ,PBI.InsuredAddress
							                                ,PBI.InsuredGender
							                                ,PBI.InsuredCountryId
							                                ,PBI.InsuredStateId
							                                ,PBI.InsuredCityId
							                                ,PBI.InsuredZipCodeId
							                                ,PBI.InsuredZipCodeExtra
							                                ,PBI.InsuredBirthDate
							                                ,PBI.InsuredRelationship
							                                ,PBI.InsuredPhone
								                                FROM            M2MOrderBillingInformation AS mb INNER JOIN
									                                                         PatientBillingInformations AS PBI ON mb.BillingId = PBI.Id
								                                WHERE        (mb.OrderId = @OrderId)
								                                ORDER BY mb.Position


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

                                            select @invoiceId
                                        end
                            GO
                ");
        }
        
        /// <summary>
        /// Restores the earlier procedure body, so rolling back returns invoice creation to its
        /// prior behaviour. Like Up, it only alters the procedure. Insurance invoices created while
        /// the newer version was installed therefore keep their copied insured fields after the
        /// rollback, and later invoices get only the four columns written below.
        /// </summary>
        public override void Down()
        {
            // This body differs from Up only in the insurance insert, which uses a VALUES list
            // instead of INSERT ... SELECT. It therefore always writes exactly one
            // BillingInvoicesInsuarance row, even when the order has no linked billing
            // information. In that case @BillTypeId and @PayerId are null, so the row holds the
            // invoice id, two nulls and EDIStatus 0. The insured columns are not set by this
            // insert at all. The remaining steps run in the same order as in Up: the transaction
            // insert, the invoice and order link, the invoice data, charge status 2, the order
            // status check and finally the intentional zero price process.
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
                                            declare @transactionAmount dec(18, 2)
					                        declare @BillTypeId INT
					                        declare @PayerId INT

                                            -- default values
                                            set @status = 0;
                                            set @date = GETUTCDATE();
                                                set @transaction_type = 0;

					                        SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					                        WHERE mb.OrderId = @OrderId 
					                        ORDER BY mb.Position asc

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
                                            values(@transactionAmount, @date, null, @transaction_type, @BillTypeId, @PayerId, 1, @date, @date)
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

                                            select @invoiceId
                                        end
                            GO
                ");
        }
    }
}
