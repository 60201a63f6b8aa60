/*
 * Replaces the two invoice-creation stored procedures, BillingInvoice_CreateInsuranceInvoice and
 * BillingInvoice_CreateClientInvoice, through raw SQL run by Entity Framework 6 code-first
 * migrations. Up redefines both so that the single @date value comes from GETUTCDATE(). That value
 * stamps the transaction, feeds its generated code, the invoice data and the charge status change.
 * Down redefines both with CURRENT_TIMESTAMP, the database server's local clock, and leaves every
 * other statement the same. CREATE OR ALTER lets each direction run whether or not the procedure
 * already exists, so neither direction drops anything. Both procedures insert a
 * BillingTransactions row, reuse its identity as the invoice id across the invoice tables, and
 * then pass that id to helper procedures in a fixed order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118updatedDate_CreateInvoiceSP : DbMigration
    {
        public override void Up()
        {
            // The insurance procedure takes a single @orderId and reads bill type and payer from
            // the order's active M2MOrderBillingInformation link with the lowest Position whose
            // PatientBillingInformations row is also active. For example, active links at
            // positions 2 and 1 yield the values of position 1. If no such row exists, @BillTypeId
            // and @PayerId stay NULL and are written as NULL into BillingTransactions and
            // BillingInvoicesInsuarance. The order id is copied into a local IntegerList so the
            // list-based helpers can be called. The credit call is commented out, and the
            // procedure declares no @clientId for it. The new id is returned through the OUTPUT
            // parameter and also as a one-row result set.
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

            // The client procedure gets @clientId and the full @orderIds list from the caller, so
            // no payer lookup happens. @clientId goes into TransactionClientId and into
            // BillingInvoicesClient, whose Id is the same identity value. This procedure does run
            // BillingInvoice_CheckAndApplyCredits. It runs after the charges are marked billed and
            // the order status is checked, and before the zero-price step, so credits meet an
            // invoice that already has its data rows. The amount comes from
            // BillingInvoice_GetTransactionAmount over @chargeIds, so the charge list fixes the
            // invoice amount at insert time.
            Sql(@"
                create or alter procedure[dbo].[BillingInvoice_CreateClientInvoice]
                        @clientId int,
                    @invoiceId INT OUTPUT,
                    @orderIds IntegerList readonly,
                    @chargeIds IntegerList readonly
                as
                begin
                    -- variable declarations
                    declare @date DATETIME;
                    declare @transaction_type INT;
                    declare @status INT;
                    declare @transactionCode varchar(20)
                    declare @transactionAmount dec(18, 2)

                    -- default values
                    set @status = 0;
                    set @date = GETUTCDATE();
                        set @transaction_type = 0;

                    -- getting transaction code
                    execute @transactionCode = BillingInvoice_GetTransactionCode 'INV', @date

                    -- getting transaction amount
                    execute @transactionAmount = BillingInvoice_GetTransactionAmount @chargeIds

                    -- transaction base insert
                    insert into BillingTransactions(Amount,
                                                    Date,
                                                    Code,
                                                    TransactionType,
                                                    TransactionClientId,
                                                    Active,
                                                    CreatedDate,
                                                    LastModifiedDate)
                    values(@transactionAmount, @date, @transactionCode, @transaction_type, @clientId, 1, @date, @date)
                    set @invoiceId = SCOPE_IDENTITY()

                    -- transaction billing invoice
                    insert into BillingInvoices(Id)
                    values(@invoiceId)

                    -- transaction billing invoice for client
                    insert into BillingInvoicesClient(Id, ClientId)
                    values(@invoiceId, @clientId)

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
                    execute BillingInvoice_CheckAndApplyCredits @invoiceId, @clientId, @date

                    -- check intentional zero price
                    -- if all its invoice data are zero price by price rule, then invoice goes directly to paid status
                    execute BillingInvoice_IntentionalZeroPriceProcess @invoiceId

                    -- generate invoice secret code
                    execute BillingInvoice_GenerateSecretCode @invoiceId

                    select @invoiceId
                end
                go
                ");

        }
        
        public override void Down()
        {
            // This is the same insurance procedure as in Up, except that @date =
            // CURRENT_TIMESTAMP, the server's local time. That local time stamps Date, CreatedDate
            // and LastModifiedDate, and it is also the date passed to
            // BillingInvoice_GetTransactionCode, the invoice data and the charge status helper.
            // Keep this body in step with Up apart from that line, or rolling back would change
            // more than the clock source.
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

            // This is the client procedure body for rollback, identical to the one in Up apart
            // from taking @date from CURRENT_TIMESTAMP. One @date value feeds every insert and
            // helper call, so all timestamps written for one invoice agree with each other in
            // either direction.
            Sql(@"
                create or alter procedure[dbo].[BillingInvoice_CreateClientInvoice]
                        @clientId int,
                    @invoiceId INT OUTPUT,
                    @orderIds IntegerList readonly,
                    @chargeIds IntegerList readonly
                as
                begin
                    -- variable declarations
                    declare @date DATETIME;
                    declare @transaction_type INT;
                    declare @status INT;
                    declare @transactionCode varchar(20)
                    declare @transactionAmount dec(18, 2)

                    -- default values
                    set @status = 0;
                    set @date = CURRENT_TIMESTAMP;
                        set @transaction_type = 0;

                    -- getting transaction code
                    execute @transactionCode = BillingInvoice_GetTransactionCode 'INV', @date

                    -- getting transaction amount
                    execute @transactionAmount = BillingInvoice_GetTransactionAmount @chargeIds

                    -- transaction base insert
                    insert into BillingTransactions(Amount,
                                                    Date,
                                                    Code,
                                                    TransactionType,
                                                    TransactionClientId,
                                                    Active,
                                                    CreatedDate,
                                                    LastModifiedDate)
                    values(@transactionAmount, @date, @transactionCode, @transaction_type, @clientId, 1, @date, @date)
                    set @invoiceId = SCOPE_IDENTITY()

                    -- transaction billing invoice
                    insert into BillingInvoices(Id)
                    values(@invoiceId)

                    -- transaction billing invoice for client
                    insert into BillingInvoicesClient(Id, ClientId)
                    values(@invoiceId, @clientId)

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
                    execute BillingInvoice_CheckAndApplyCredits @invoiceId, @clientId, @date

                    -- check intentional zero price
                    -- if all its invoice data are zero price by price rule, then invoice goes directly to paid status
                    execute BillingInvoice_IntentionalZeroPriceProcess @invoiceId

                    -- generate invoice secret code
                    execute BillingInvoice_GenerateSecretCode @invoiceId

                    select @invoiceId
                end
                go
                ");

        }
    }
}
