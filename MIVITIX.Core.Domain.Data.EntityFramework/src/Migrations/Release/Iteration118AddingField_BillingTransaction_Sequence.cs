namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118AddingField_BillingTransaction_Sequence : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.BillingTransactions", "Sequence", c => c.Int(nullable: false));

            Sql(@"
                CREATE TABLE dbo.TransactionSequence
                (
                ID   INTEGER   NOT NULL   IDENTITY(1, 1)
                PRIMARY KEY NONCLUSTERED,
                Sequence    INTEGER    NOT NULL,
                TransactionType INTEGER NOT NULL,
                CreateDate    DATETIME   NOT NULL
                )

                WITH
                (MEMORY_OPTIMIZED = ON,
                DURABILITY = SCHEMA_AND_DATA);
            ");


            Sql(@"
  	CREATE OR ALTER PROCEDURE [dbo].[BillingInvoice_SetTransactionCode]
	@Id INT,
    @TransactionType INT
	AS
	BEGIN
			DECLARE @MaxSequence INT
			DECLARE @NewCode VARCHAR(14)
			DECLARE @Code VARCHAR(14)
			DECLARE @Date VARCHAR(6)
			DECLARE @SuffixFormatted VARCHAR(5)
			DECLARE @Suffix VARCHAR(5)
			DECLARE @Sequence INTEGER
			DECLARE @Prefix VARCHAR(3)
			DECLARE @currentDate Datetime

                SET @CurrentDate = GetDate()
                SET @Date = format(@CurrentDate, 'MMddyy')

                SET @prefix = CASE @TransactionType
                    WHEN 1 THEN  'PAY'--Payment
                    WHEN 2  THEN 'CRE'--RefundableCredit
                    WHEN 3 THEN  'CRE'--NonRefundableCredit
                    WHEN 4 THEN  'PAY'--AppliedCredit
                    WHEN 5 THEN  'REF'--Refund
                    WHEN 6 THEN  'ADJ'--Adjustment
                    WHEN 7 THEN  'PAY'--PatientResponsability
                    ELSE 'INV'--Invoice,  
				END
                    if (@TransactionType = 2 OR @TransactionType = 3)
					BEGIN
                        SELECT @MaxSequence = Max(Sequence) FROM TransactionSequence
                        WHERE datediff(DAY, CreateDate, @CurrentDate) = 0 AND(TransactionType = 2 OR TransactionType = 3)

                    END
                    ELSE if (@TransactionType = 1 OR @TransactionType = 4 OR @TransactionType = 7 )
					BEGIN
                        SELECT @MaxSequence = Max(Sequence) FROM TransactionSequence
                        WHERE datediff(DAY, CreateDate, @CurrentDate) = 0 AND(TransactionType = 1 OR TransactionType = 4 OR TransactionType = 7)

                    END
                    ELSE
                    BEGIN
                        SELECT @MaxSequence = Max(Sequence) FROM TransactionSequence
                        WHERE datediff(DAY, CreateDate, @CurrentDate) = 0 AND TransactionType = @TransactionType
                    END

                    IF @MaxSequence IS NULL
                        SET @MaxSequence = 0

                    set @Sequence = @MaxSequence + 1
                    set @Suffix = CONVERT(varchar, @Sequence)
                    set @SuffixFormatted = REPLICATE('0', 5 - LEN(@suffix)) + @suffix
                    set @NewCode = CONCAT(CONCAT(@Prefix, @Date), @SuffixFormatted)

                    INSERT INTO TransactionSequence(Sequence, TransactionType, CreateDate)
                    VALUES(@sequence, @TransactionType, @currentDate)

                    UPDATE BillingTransactions
                    SET Code = @NewCode,
                    Sequence = @sequence
                    WHERE Id = @Id

					IF (@TransactionType = 0)
					BEGIN
							execute BillingInvoice_GenerateSecretCode @Id 
					END
            END
            GO
           CREATE OR ALTER TRIGGER[dbo].[Trigger_BillingTransactionCode]
                ON[dbo].[BillingTransactions]
                AFTER INSERT
            AS
            BEGIN

                BEGIN TRANSACTION

                    DECLARE @Id INT
                    DECLARE @TransactionType INT
					DECLARE @Code VARCHAR(14)
                    DECLARE c CURSOR FOR SELECT Id, TransactionType, Code FROM Inserted ORDER BY Id

                    OPEN c;
                        FETCH NEXT FROM c INTO @Id, @TransactionType, @Code

                    WHILE @@FETCH_STATUS = 0
                    BEGIN
                    IF(@Code Is Null OR Len(@code) = 0)
                    BEGIN
					   EXEC BillingInvoice_SetTransactionCode @Id, @TransactionType
                    END
                    FETCH NEXT FROM c INTO @Id, @TransactionType, @Code
                    END
                CLOSE c
                DEALLOCATE c
                COMMIT
            END
            GO");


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
                    declare @transactionAmount dec(18, 2)

                    -- default values
                    set @status = 0;
                    set @date = GETUTCDATE();
                        set @transaction_type = 0;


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
                    values(@transactionAmount, @date, null, @transaction_type, @clientId, 1, @date, @date)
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

                    select @invoiceId
                end
                go
                ");

            Sql(@"	if (EXISTS(SELECT 1 FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND(TransactionType = 2 OR TransactionType = 3)))
	                BEGIN
                    INSERT INTO TransactionSequence(Sequence, TransactionType, CreateDate)
                    SELECT count(1), 2, GETDATE() FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND(TransactionType = 2 OR TransactionType = 3)
                    END
                    ELSE if (EXISTS(SELECT 1 FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 1 OR TransactionType = 4 OR TransactionType = 7)))
	                BEGIN
                    INSERT INTO TransactionSequence(Sequence, TransactionType, CreateDate)
                    SELECT count(1), 1, GETDATE() FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 1 OR TransactionType = 4 OR TransactionType = 7)
                    END
	                ELSE if (EXISTS(SELECT 1 FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 5)))
	                BEGIN
                    INSERT INTO TransactionSequence(Sequence, TransactionType, CreateDate)
                    SELECT count(1), 5, GETDATE() FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 5)
                    END
	                ELSE if (EXISTS(SELECT 1 FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 6)))
	                BEGIN
                    INSERT INTO TransactionSequence(Sequence, TransactionType, CreateDate)
                    SELECT count(1), 6, GETDATE() FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType =6)
                    END
	                ELSE if (EXISTS(SELECT 1 FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 0)))
	                BEGIN
                    INSERT INTO TransactionSequence(Sequence, TransactionType, CreateDate)
                    SELECT count(1), 0, GETDATE() FROM BillingTransactions  WHERE datediff(DAY, Date, GETUTCDATE()) = 0 AND (TransactionType = 0)
                    END");

    
        }

        public override void Down()
        {
            Sql("DROP TABLE [dbo].[TransactionSequence]");
            Sql("DROP PROCEDURE [dbo].[BillingInvoice_SetTransactionCode]");
            Sql("DROP TRIGGER [dbo].[Trigger_BillingTransactionCode]");
            DropColumn("dbo.BillingTransactions", "Sequence");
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
    }
}
