/*
 * Redefines the BillingInvoice_CreateInsuranceInvoice stored procedure as an Entity Framework
 * migration. Up installs a version that picks the order's billing information without checking
 * Active flags, and Down reinstalls the same procedure with those checks. Both scripts use CREATE
 * OR ALTER, so each step succeeds whether or not the procedure already exists. The two scripts
 * differ only in the WHERE clause of the billing lookup. The procedure turns one order and a list
 * of charge ids into a single insurance invoice. It writes a base transaction row and two invoice
 * rows that share its identity, then hands the new id to other billing procedures in a fixed
 * sequence.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118ChangeSP_InactiveBillTypes_CreateInsuranceInvoice : DbMigration
    {
        public override void Up()
        {
            // The date is taken once from GETUTCDATE and reused for the transaction code, Date,
            // CreatedDate, LastModifiedDate and the later calls, so they all carry the same
            // timestamp. SCOPE_IDENTITY is read straight after the BillingTransactions insert, and
            // that id is then written explicitly as the Id of both BillingInvoices and
            // BillingInvoicesInsuarance, the latter with EDIStatus 0. The single order id is
            // wrapped in an IntegerList table variable because the order helpers take a list.
            // After the helpers run, the id is both returned through the OUTPUT parameter and
            // selected as a result set.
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
                                            set @date = GETUTCDATE();
                                                set @transaction_type = 0;

					                        SELECT TOP 1 @BillTypeId = pbi1.BillTypeId, @PayerId = pbi1.PayerId FROM dbo.M2MOrderBillingInformation mb INNER JOIN dbo.PatientBillingInformations pbi1 ON mb.BillingId = pbi1.Id
					                        WHERE mb.OrderId = @OrderId 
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
        }
        
        /// <summary>
        /// Reverts the procedure to the definition that adds mb.Active = 1 AND pbi1.Active = 1 to
        /// the billing lookup, so only an active link to active billing information can supply the
        /// bill type and payer. Every other statement matches the Up script. With that filter, an
        /// order whose links are all inactive leaves both variables NULL, just as an order with no
        /// links does.
        /// </summary>
        public override void Down()
        {
            // The whole procedure text is replaced rather than patched, so any later change to the
            // invoice steps has to be made in both scripts, or running Down would also put back
            // the older steps.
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
                                            set @date = GETUTCDATE();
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
        }
    }
}
