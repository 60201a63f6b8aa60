namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118Fixed_NegativeBalance_BillingInvoice : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Fixed_NegativeBalance_BillingInvoice));

        string IMigrationMetadata.Id
        {
            get { return "202410151154308_Iteration.1.1.8.Fixed_NegativeBalance_BillingInvoice"; }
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
            Sql("ALTER TABLE BillingInvoices DROP COLUMN Balance", false);

            Sql(@"
				CREATE OR ALTER FUNCTION [dbo].[Calculate_Balance] ( @invoiceId INT ) RETURNS DEC ( 18, 2 ) AS BEGIN
	                DECLARE
		                @balance DEC ( 18, 2 );
	                DECLARE
		                @negBalance DEC ( 18, 2 );
	                DECLARE
		                @posBalance DEC ( 18, 2 );
	                IF
		                ( @invoiceId IS NOT NULL ) BEGIN
			                
			                SET @negBalance = ( SELECT SUM ( Amount ) FROM BillingTransactions WHERE ParentTransactionId = @invoiceId AND ( TransactionType = 1 OR TransactionType = 4 OR TransactionType = 6 ) and HoldCriteria = 0 ) 
			                SET @posBalance = (
			                SELECT SUM
				                ( Amount ) 
			                FROM
				                BillingTransactions 
			                WHERE
				                TransactionType = 2 
				                AND ParentTransactionId IS NOT NULL 
				                AND ParentTransactionId IN ( SELECT Id FROM BillingTransactions WHERE ParentTransactionId = @invoiceId AND TransactionType = 1 ) 
			                ) 
		                SET @balance = ( SELECT Amount FROM BillingTransactions WHERE Id =@invoiceId ) - ( CASE WHEN @negBalance IS NOT NULL THEN @negBalance ELSE 0 END ) + ( CASE WHEN @posBalance IS NOT NULL THEN @posBalance ELSE 0 END ) 
						IF (@balance < 0)
						  SET @balance = 0
	                END RETURN @balance

                END
             ",false);

            Sql(@"ALTER TABLE [dbo].BillingInvoices ADD Balance AS [dbo].Calculate_Balance (Id)", false);

            Sql(@"
				CREATE OR ALTER       PROCEDURE[dbo].[Billing_GetOrderPaymentData]
                    @ClientIds IntegerList readonly,
					@DateStart DATETIME,
					@DateEnd DATETIME
				AS

				BEGIN

				CREATE TABLE #BillingData  ( 
				[ClientId][int] NOT NULL,
				[OrderId][int] NOT NULL,
				[OrderCode] [nvarchar] (13) NOT NULL,
				[OrderBillingStatus] [int] NOT NULL,
				[PatientFirstName] [nvarchar] (50) NOT NULL,
				[PatientMiddleName] [nvarchar] (50) NULL,
				[PatientLastName] [nvarchar] (50) NOT NULL,
				[PatientGender] [nvarchar] (10) NULL,
				[PatientId] [int] NOT NULL,
				[PatientBirthDate] [datetime] NULL,
				[OrderStatus] [int] NOT NULL,
				[OrderDate] [datetime] NOT NULL,
				[OrderCollectionDate] [datetime] NULL,
				[OrderCreationDate] [datetime] NULL,
				[InvoiceId] [int]NOT NULL,
				[InvoiceCode] [nvarchar] (20) NULL,
				[InvoiceDate] [datetime] NOT NULL,
				[InvoiceStatus] [int] NOT NULL,
				[InvoiceBalance] [decimal] (18, 2) NOT NULL default(0),
				[InvoiceBilled] [decimal] (18, 2) NOT NULL default(0),
				[OrderBilled] [decimal] (18, 2) NOT NULL default(0),
				[BillingInfo] [int] NOT NULL,
				[InvoicePaid] [decimal] (18, 2) NOT NULL  default(0),
				[OrderPaid] [decimal] (18, 2) NOT NULL default(0),
				[OrderCost] [decimal] (18, 2) NOT NULL default(0)
				)
			INSERT INTO #BillingData ([ClientId],[OrderId],	[OrderCode],[OrderBillingStatus], [PatientFirstName],[PatientMiddleName],[PatientLastName],
				[PatientGender],[PatientId],[OrderStatus],[OrderDate],	[OrderCollectionDate],	[OrderCreationDate],	[InvoiceId],	[InvoiceCode],
				[InvoiceDate] ,	[InvoiceStatus] ,	[InvoiceBalance],	[InvoiceBilled] , [BillingInfo], [OrderBilled], [OrderCost],[PatientBirthDate] )
			Select Orders.PatientClientId, Orders.Id, Orders.CodeValue AS OrderCode, Orders.BillingStatus, Orders.PatientFirstName, Orders.PatientMiddleName, Orders.PatientLastName,
			Orders.PatientGender, Orders.PatientId, Orders.Status, Orders.OrderDate, Orders.CollectionDate, Orders.CreationDate, BillingInvoices.Id AS InvoiceId, BillingTransactions.Code AS InvoiceCode,
			BillingTransactions.Date AS InvoiceDate, BillingInvoices.Status AS InvoiceStatus, BillingInvoices.Balance, BillingTransactions.Amount ,
			CASE WHEN TransactionBillTypeId IS NOT NULL THEN 0 WHEN TransactionClientId IS NOT NULL THEN 1 ELSE 2 END AS BillTo,
			Isnull(InvCost.Billed,0) AS OrderBilled, Isnull(InvCost.cost,0) AS OrderCost , Patients.BirthDate
			FROM BillingTransactions Inner join BillingInvoices On BillingTransactions.Id = BillingInvoices.Id
			inner join BillingInvoiceOrders On BillingInvoices.Id = BillingInvoiceOrders.BillingInvoice_Id 
			inner join Orders On BillingInvoiceOrders.Order_Id = Orders.Id 
			inner join Patients On Orders.PatientId =  Patients.Id
			left join 
			(
				SELECT        BillingInvoicesData.InvoiceId, Charges.OrderId, SUM(Tests.Cost) AS cost, SUM(Charges.Price * Charges.Units) as Billed
				FROM            BillingInvoicesData INNER JOIN
										 Charges ON BillingInvoicesData.ChargeId = Charges.Id LEFT JOIN
										 TestCharges ON TestCharges.Id = Charges.Id LEFT JOIN
										 Tests ON TestCharges.TestId = Tests.Id
				GROUP BY BillingInvoicesData.InvoiceId, Charges.OrderId
			) as InvCost on BillingInvoiceOrders.BillingInvoice_Id = InvCost.InvoiceId and BillingInvoiceOrders.Order_Id = InvCost.OrderId
			Where BillingTransactions.HoldCriteria = 0 AND BillingInvoices.Status < 3 AND (not Exists (Select 1 from @ClientIds) Or Orders.PatientClientId in (Select n from @ClientIds))
			DECLARE
				@OrderId int,
                @InvoiceId int,
				@PreviousInvoice int ,
				@BillTo int, 
				@negPayment DEC ( 18, 2 ),
				@InvoiceBilled DEC (18, 2),
				@OrderBilled DEC (18, 2),
				@negPaymentRest DEC ( 18, 2 ),
				@OrderPayment DEC ( 18, 2 )

				SET @PreviousInvoice = 0

			DECLARE cursor_orders CURSOR
			FOR SELECT OrderId, InvoiceId,BillingInfo, InvoiceBilled, OrderBilled	FROM #BillingData Order by InvoiceDate, InvoiceId, OrderId desc ;

			OPEN cursor_orders;

			FETCH NEXT FROM cursor_orders INTO
				@OrderId, @InvoiceId, @BillTo, @InvoiceBilled, @OrderBilled

			WHILE @@FETCH_STATUS = 0
			BEGIN
			IF (@BillTo = 0 Or @BillTo = 2)
			BEGIN
			    SET @negPayment = (SELECT SUM (Amount) FROM BillingTransactions WHERE ParentTransactionId = @invoiceId AND (TransactionType = 1 OR TransactionType = 4) and HoldCriteria = 0 )
				IF (@negPayment > @InvoiceBilled)
				SET @negPayment = @InvoiceBilled
				UPDATE #BillingData
				Set InvoicePaid = ISNULL(@negPayment,0),
				    OrderPaid = ISNULL(@negPayment,0)
				Where OrderId = @OrderId and InvoiceId = @InvoiceId
			END
			ELSE 
			IF(@BillTo = 1)
			BEGIN
			  IF (@PreviousInvoice <> @InvoiceId) 
			  BEGIN
			      SET @negPayment = (SELECT SUM (Amount) FROM BillingTransactions WHERE ParentTransactionId = @invoiceId AND (TransactionType = 1 OR TransactionType = 4) and HoldCriteria = 0 )
				  IF (@negPayment > @InvoiceBilled)
					  SET @negPayment = @InvoiceBilled
    			  SET @negPaymentRest = @negPayment
				  SET @OrderPayment = @negPayment
				  SET @PreviousInvoice = @InvoiceId
              END
			  
			  IF (@negPaymentRest >= @OrderBilled)
			  BEGIN
			    SET @OrderPayment = @OrderBilled
				SET @negPaymentRest = @negPaymentRest - @OrderBilled
			  END
			  ELSE 	IF (@negPaymentRest < @OrderBilled)
			  BEGIN
			    SET @OrderPayment = @negPaymentRest
				SET @negPaymentRest = 0
			  END
			  UPDATE #BillingData
				Set InvoicePaid = ISNULL(@negPayment,0),
				    OrderPaid = ISNULL(@OrderPayment,0)
				Where OrderId = @OrderId and InvoiceId = @InvoiceId
			END

			FETCH NEXT FROM cursor_orders INTO	@OrderId, @InvoiceId, @BillTo,  @InvoiceBilled, @OrderBilled
			END;

			CLOSE cursor_orders;
			DEALLOCATE cursor_orders;

			 SELECT * FROM #BillingData
			END
			",false);
        }
        
        public override void Down()
        {
            Sql("ALTER TABLE BillingInvoices DROP COLUMN Balance", false);
            Sql(@"
				CREATE OR ALTER FUNCTION [dbo].[Calculate_Balance] ( @invoiceId INT ) RETURNS DEC ( 18, 2 ) AS BEGIN
	                DECLARE
		                @balance DEC ( 18, 2 );
	                DECLARE
		                @negBalance DEC ( 18, 2 );
	                DECLARE
		                @posBalance DEC ( 18, 2 );
	                IF
		                ( @invoiceId IS NOT NULL ) BEGIN
			                
			                SET @negBalance = ( SELECT SUM ( Amount ) FROM BillingTransactions WHERE ParentTransactionId = @invoiceId AND ( TransactionType = 1 OR TransactionType = 4 OR TransactionType = 6 ) and HoldCriteria = 0 ) 
			                SET @posBalance = (
			                SELECT SUM
				                ( Amount ) 
			                FROM
				                BillingTransactions 
			                WHERE
				                TransactionType = 2 
				                AND ParentTransactionId IS NOT NULL 
				                AND ParentTransactionId IN ( SELECT Id FROM BillingTransactions WHERE ParentTransactionId = @invoiceId AND TransactionType = 1 ) 
			                ) 
		                SET @balance = ( SELECT Amount FROM BillingTransactions WHERE Id =@invoiceId ) - ( CASE WHEN @negBalance IS NOT NULL THEN @negBalance ELSE 0 END ) + ( CASE WHEN @posBalance IS NOT NULL THEN @posBalance ELSE 0 END ) 
	                END RETURN @balance

                END
             ", false);
            Sql(@"ALTER TABLE [dbo].BillingInvoices ADD Balance AS [dbo].Calculate_Balance (Id)", false);
            Sql(@"DROP PROCEDURE [dbo].[Billing_GetOrderPaymentData]", false);
        }
    }
}
