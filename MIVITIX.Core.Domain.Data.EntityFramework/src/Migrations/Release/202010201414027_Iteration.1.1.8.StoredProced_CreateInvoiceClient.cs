/*
 * Installs the SQL Server objects that create a client invoice. A table type carries lists of ids,
 * two scalar functions give the invoice code and amount, and several procedures each handle one
 * step. BillingInvoice_CreateClientInvoice is the entry point and calls the steps in a fixed
 * order. It inserts the transaction, links orders and charge data, marks charges and orders as
 * billed, applies client credits, settles zero-price invoices and stamps a secret code. Down
 * removes every object, dropping callers before the objects they depend on.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118StoredProced_CreateInvoiceClient : DbMigration
    {
        /// <summary>
        /// The whole script goes in one Sql call. It is split into batches with GO because CREATE
        /// FUNCTION and CREATE PROCEDURE must each be the first statement in a batch. The cursor
        /// loops do not check the fetch status; they run exactly as many times as the id list has
        /// rows, so an empty list does nothing. IntegerList puts a primary key on n, so a caller
        /// cannot pass the same id twice. Because only the procedures reference the type, the type
        /// has to exist before the procedures are created.
        /// </summary>
        public override void Up()
        {
            // GetTransactionCode counts transactions of the matching type whose Date, formatted as
            // month-day-year, falls on the same calendar day as @date. It adds one, pads the count
            // to five digits and prepends the prefix plus GETDATE() as MMddyy. For example, 'INV'
            // with six invoices already that day gives suffix '7', padded to '00007'. 'INV' maps
            // to type 0 and 'PAY' to type 4. Any other prefix leaves @transType null, so the count
            // matches nothing and the number is 1. The secret code is a SHA-256 hash of the
            // created date, id and code, Base64 encoded. It is stored in varchar(10), so only its
            // first ten characters are kept.
            Sql(@"
                -- =========================================== CUSTOM TYPES ===================================
                CREATE TYPE IntegerList AS TABLE (n int NOT NULL PRIMARY KEY)
                GO

                -- =========================================== FUNCTIONS ===================================
                CREATE FUNCTION [dbo].[BillingInvoice_GetTransactionAmount](@chargeIds IntegerList readonly)
                    RETURNS dec (18, 2) AS
                BEGIN
                    declare @amount dec (18, 2)
                    set @amount = 0

                    declare @chargeCount bigint
                    declare @chargeId int
                    select @chargeCount = (select count(*) from @chargeIds)
                    declare chargeCursor cursor for select n from @chargeIds
                    open chargeCursor
                    while @chargeCount > 0
                        begin
                            fetch chargeCursor into @chargeId
                            declare @price dec (18, 2)
                            declare @units int
                            select @price = Price, @units = Units from Charges where Id = @chargeId
                            set @amount = @amount + (@price * @units)
                            set @chargeCount = @chargeCount - 1
                        end
                    close chargeCursor
                    deallocate chargeCursor

                    RETURN @amount
                END
                GO

                CREATE FUNCTION [dbo].[BillingInvoice_GetTransactionCode](@prefix varchar(5), @date datetime)
                    RETURNS varchar(20) AS
                BEGIN
                    declare @transType int
                    declare @transactionNumber int
                    declare @suffix varchar(5)
                    declare @transDate varchar(6)
                    declare @transactionBodyCode varchar(5)
                    declare @transactionCode varchar(20)

                    if @prefix = 'INV'
                        begin
                            set @transType = 0
                        end

                    if @prefix = 'PAY'
                        begin
                            set @transType = 4
                        end

                    -- get code
                    select @transactionNumber = count(*)
                    from BillingTransactions
                    where TransactionType = @transType
                      and convert(datetime, FORMAT(Date, 'MM-dd-yyyy')) >=
                          convert(datetime, FORMAT(@date, 'MM-dd-yyyy'))
                      and convert(datetime, FORMAT(Date, 'MM-dd-yyyy')) <=
                          convert(datetime, FORMAT(@date, 'MM-dd-yyyy'))

                    set @transactionNumber = @transactionNumber + 1

                    set @transDate = format(GetDate(),'MMddyy')
                    set @suffix = convert(varchar(5), @transactionNumber)
                    set @transactionBodyCode = REPLICATE('0', 5 - LEN(@suffix)) + @suffix
                    set @transactionCode = CONCAT(CONCAT(@prefix, @transDate), @transactionBodyCode)

                    RETURN @transactionCode
                END
                GO

                -- =========================================== STORED PROCEDURES ===================================
                create procedure [dbo].[BillingInvoice_AddBillingInvoiceData]
                                                  @invoiceId int,
                                                  @date datetime,
                                                  @chargeIds IntegerList readonly
                as
                begin
                    -- create billing invoice data
                    declare @chargeCount bigint
                    declare @chargeId int
                    select @chargeCount = (select count(*) from @chargeIds)
                    declare chargeCursor cursor for select n from @chargeIds
                    open chargeCursor
                    while @chargeCount > 0
                        begin
                            fetch chargeCursor into @chargeId

                            -- get charge info
                            declare @price dec (18, 2)
                            declare @units int
                            select @price = Price, @units = Units from Charges where Id = @chargeId

                            -- inserting billing invoice data
                            insert into BillingInvoicesData(InvoiceId,
                                                            Price,
                                                            Units,
                                                            ChargeId,
                                                            Active,
                                                            CreatedDate,
                                                            LastModifiedDate)
                            values (@invoiceId, @price, @units, @chargeId, 1, @date, @date)

                            set @chargeCount = @chargeCount - 1
                        end
                    close chargeCursor
                    deallocate chargeCursor
                end
                GO

                create procedure [dbo].[BillingInvoice_AddInvoiceOrders] @invoiceId int,
                                             @orderIds IntegerList readonly
                as
                begin
                    -- iterate orders and relate them with the invoice
                    declare @orderCount bigint
                    declare @orderId int
                    select @orderCount = (select count(*) from @orderIds)
                    declare orderCursor cursor for select n from @orderIds
                    open orderCursor
                    while @orderCount > 0
                        begin
                            fetch orderCursor into @orderId
                            insert into BillingInvoiceOrders(BillingInvoice_Id, Order_Id) values (@invoiceId, @orderId)
                            set @orderCount = @orderCount - 1
                        end
                    close orderCursor
                    deallocate orderCursor
                end
                GO

                create procedure [dbo].[BillingInvoice_GenerateSecretCode] @invoiceId int
                as
                begin
                    declare @invoiceCode varchar(20)
                    declare @invoiceCreatedDate datetime
                    declare @source varchar(max)
                    declare @hashBytes varbinary(128)
                    declare @secretCode varchar(10)

                    select @invoiceCode = Code,
                           @invoiceCreatedDate = CreatedDate
                    from BillingTransactions
                    where Id = @invoiceId

                    set @source = CONCAT(CONCAT(convert(varchar(max), @invoiceCreatedDate), convert(varchar(max), @invoiceId)), @invoiceCode)
                    set @hashBytes = hashbytes('sha2_256', @source);
                    set @secretCode = cast(N'' as xml).value('xs:base64Binary(sql:variable(""@hashBytes""))', 'varchar(128)');

                    update BillingInvoices set SecretCode = @secretCode where Id = @invoiceId;
                            end
                            go

                create procedure[dbo].[BillingInvoice_CheckAndApplyCredits] @invoiceId int, @clientId int, @date datetime
                as
                begin
                    declare @invoiceAmount dec(18, 2)
                    declare @availableRefundable dec(18, 2)
                    declare @availableNonRefundable dec(18, 2)
                    declare @usedRefundable dec(18, 2)
                    declare @usedNonRefundable dec(18, 2)
                    declare @totalUsed dec(18, 2)

                    set @usedRefundable = 0
                    set @usedNonRefundable = 0

                    select @availableRefundable = Amount from BillingCreditTotalClients where ClientId = @clientId and CreditType = 0
                    select @availableNonRefundable = Amount from BillingCreditTotalClients where ClientId = @clientId and CreditType = 1
                    select @invoiceAmount = Amount from BillingTransactions where Id = @invoiceId


	                if @availableRefundable is null
	                begin
                        set @availableRefundable = 0
	                end

	                if @availableNonRefundable is null
	                begin
                        set @availableNonRefundable = 0
	                end

                    if @availableRefundable + @availableNonRefundable > 0
                        begin
                            if @availableRefundable > 0
                                begin
                                    if @invoiceAmount - @availableRefundable >= 0
                                        begin
                                            set @usedRefundable = @usedRefundable + @availableRefundable
                                        end
                                    else
                                        begin
                                            set @usedRefundable = @usedRefundable + @invoiceAmount
                                        end
                                end

                            if @availableNonRefundable > 0 and @usedRefundable<@invoiceAmount
                                begin
                                    if @invoiceAmount - @usedRefundable - @availableNonRefundable >= 0
                                        begin
                                            set @usedNonRefundable = @usedNonRefundable + @availableNonRefundable
                                        end
                                    else
                                        begin
                                            set @usedNonRefundable = @usedNonRefundable + @invoiceAmount - @usedRefundable
                                        end
                                end

                            set @totalUsed = @usedRefundable + @usedNonRefundable
                            if @totalUsed > 0
                                begin
                                    -- add applied credit transaction
                                    -- -- get transaction code
                                    declare @transactionCode varchar(20)
                                    declare @appliedCreditId int

                                    execute @transactionCode = BillingInvoice_GetTransactionCode 'PAY', @date

                                    -- -- adding transaction(applied credit)
                                    insert into BillingTransactions(Amount,
                                                                    Date,
                                                                    Code,
                                                                    TransactionType,
                                                                    TransactionClientId,
                                                                    ParentTransactionId,
                                                                    Active,
                                                                    CreatedDate,
                                                                    LastModifiedDate)
                                    values(@totalUsed, @date, @transactionCode, 4, @clientId, @invoiceId, 1, @date, @date)
                                    set @appliedCreditId = SCOPE_IDENTITY()

                                    ---- adding payment(applied credit)
                                    insert into BillingPayments(Id) values(@appliedCreditId)

                                    -- if total used = invoice amount set invoice as paid
                                    if @totalUsed = @invoiceAmount
                                        begin
                                            update BillingInvoices set Status = 1 where Id = @invoiceId;
                        end

                                    -- update client totals
                                    if @usedRefundable > 0
                                        begin
                                            update BillingCreditTotalClients
                                            set Amount = Amount - @usedRefundable
                                            where ClientId = @clientId
                                              and CreditType = 0
                                        end

                                    if @usedNonRefundable > 0
                                        begin
                                            update BillingCreditTotalClients
                                            set Amount = Amount - @usedNonRefundable
                                            where ClientId = @clientId
                                              and CreditType = 1
                                        end
                                end
                        end
                end
                GO

                create procedure[dbo].[BillingInvoice_CheckOrderStatus] @orderIds IntegerList readonly
                as
                begin
                    declare @orderCount bigint
                    declare @orderId int
                    select @orderCount = (select count(*) from @orderIds)
                    declare orderCursor cursor for select n from @orderIds
                    open orderCursor
                    while @orderCount > 0
                        begin
                            fetch orderCursor into @orderId
                            declare @pendingCharges int

                            select @pendingCharges = count(*) from Charges where OrderId = @orderId and Status = 1

                            -- if an order has pending charges, set as partially billed, else set as fully billed
                            if @pendingCharges > 0
                                begin
                                    update Orders set BillingStatus = 2 where Id = @orderId;
                        end
                            else
                                begin
                                    update Orders set BillingStatus = 4 where Id = @orderId;
                        end
                    set @orderCount = @orderCount - 1
                        end
                    close orderCursor
                    deallocate orderCursor
                end
                go

                create procedure[dbo].[BillingInvoice_IntentionalZeroPriceProcess] @invoiceId int
                as
                begin
                    -- if an invoice has all its invoice data with price 0, and a relationship with a price rule,
                    -- the invoice status goes directly to Paid
                    declare @invoiceDataTotal int;
                    declare @invoiceDataPriceZeroByPriceRule int;

                    select @invoiceDataTotal = count(*) from BillingInvoicesData where InvoiceId = @invoiceId
                    select @invoiceDataPriceZeroByPriceRule = count(*)
                    from BillingInvoicesData
                             inner join Charges C on BillingInvoicesData.ChargeId = C.Id
                    where InvoiceId = @invoiceId
                      and BillingInvoicesData.Price = 0
                      and C.PriceRule_Id is not null
                      and C.PriceRule_Id > 0

                    if @invoiceDataTotal = @invoiceDataPriceZeroByPriceRule
                    begin
                        update BillingInvoices set Status = 1 where Id = @invoiceId;
                        end
                    end
                go

                create procedure[dbo].[BillingInvoice_SetChargeStatus] @status int,
                                            @date datetime,
                                            @chargeIds IntegerList readonly
                as
                begin
                    -- create billing invoice data
                    declare @chargeCount bigint
                    declare @chargeId int
                    select @chargeCount = (select count(*) from @chargeIds)
                    declare chargeCursor cursor for select n from @chargeIds
                    open chargeCursor
                    while @chargeCount > 0
                        begin
                            fetch chargeCursor into @chargeId

                            -- setting as billed
                            update Charges set Status = @status, LastModifiedDate = @date where Id = @chargeId
                            set @chargeCount = @chargeCount - 1
                        end
                    close chargeCursor
                    deallocate chargeCursor
                end
                go

                create procedure[dbo].[BillingInvoice_CreateClientInvoice]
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
        
        /// <summary>
        /// Down removes every object created by Up. CreateClientInvoice goes first because it calls
        /// the other procedures. The functions follow the procedures that call them. IntegerList is
        /// dropped last because SQL Server refuses to drop a table type while any function or
        /// procedure still uses it as a parameter type.
        /// </summary>
        public override void Down()
        {
            // CheckAndApplyCredits uses refundable credit (type 0) first, then non-refundable
            // credit (type 1), never more than the invoice amount. For example, an invoice of 100
            // with 30 refundable and 90 non-refundable uses 30, then 70, for a total of 100. It
            // records a PAY transaction of type 4 whose parent is the invoice, plus a
            // BillingPayments row with the same id. Because the total equals the amount, the
            // invoice gets Status 1, and the client totals drop to 0 and 20. CheckOrderStatus runs
            // after charges are set to 2, so just-billed charges no longer count as pending.
            // IntentionalZeroPriceProcess also sets Status 1 when an invoice has no data rows,
            // because both counts are then zero.
            Sql(@"DROP PROCEDURE [dbo].[BillingInvoice_CreateClientInvoice]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_SetChargeStatus]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_IntentionalZeroPriceProcess]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_CheckOrderStatus]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_CheckAndApplyCredits]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_GenerateSecretCode]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_AddInvoiceOrders]
                GO
                DROP PROCEDURE [dbo].[BillingInvoice_AddBillingInvoiceData]
                GO
                DROP FUNCTION [dbo].[BillingInvoice_GetTransactionCode]
                GO
                DROP FUNCTION [dbo].[BillingInvoice_GetTransactionAmount]
                GO
                DROP TYPE [dbo].[IntegerList]
                GO");
        }
    }
}
