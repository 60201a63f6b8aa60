namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.4.4")]
    public sealed partial class Iteration118CreateTable_BillingOrderPaymentData : DbMigration
    {
        public override void Up()
        {
            CreateTable(
                name: "dbo.BillingOrderPaymentData",
                columnsAction: c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ClientId = c.Int(nullable: false),
                        OrderId = c.Int(nullable: false),
                        OrderCode = c.String(),
                        OrderBillingStatus = c.Int(nullable: false),
                        PatientFirstName = c.String(),
                        PatientMiddleName = c.String(),
                        PatientLastName = c.String(),
                        PatientGender = c.String(),
                        PatientId = c.Int(nullable: false),
                        PatientBirthDate = c.DateTime(),
                        OrderStatus = c.Int(nullable: false),
                        OrderDate = c.DateTime(nullable: false),
                        OrderCollectionDate = c.DateTime(),
                        OrderCreationDate = c.DateTime(),
                        InvoiceId = c.Int(nullable: false),
                        InvoiceCode = c.String(),
                        InvoiceDate = c.DateTime(nullable: false),
                        InvoiceStatus = c.Int(nullable: false),
                        InvoiceBalance = c.Decimal(nullable: false, precision: 18, scale: 2),
                        InvoiceBilled = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OrderBilled = c.Decimal(nullable: false, precision: 18, scale: 2),
                        BillingInfo = c.Int(nullable: false),
                        InvoicePaid = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OrderPaid = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OrderCost = c.Decimal(nullable: false, precision: 18, scale: 2),
                        TransactionType = c.Int(nullable: false),
                        BillTypeId = c.Int(),
                        PayerId = c.Int(),
                        OrderLastModifiedDate = c.DateTime(nullable: false),
                        InvoiceLastModifiedDate = c.DateTime(nullable: false),
                        PaymentLastModifiedDate = c.DateTime(),
                        CalcAllTransactions = c.Boolean(),
                        CreatedAt = c.DateTime(nullable: false),
                        InvoiceAdjustment = c.Decimal(nullable: false, precision: 18, scale: 2),
                        OrderAdjustment = c.Decimal(nullable: false, precision: 18, scale: 2),
                        Active = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateIndex("dbo.BillingOrderPaymentData", "OrderId");
            CreateIndex("dbo.BillingOrderPaymentData", "InvoiceId");
            CreateIndex("dbo.BillingOrderPaymentData", "OrderDate");
            Sql(@"
                CREATE OR ALTER     PROCEDURE [dbo].[Billing_RecalculateOrderPaymentDataFull]
                    @DateFrom  DATE,
                    @DateTo    DATE
                AS
                BEGIN
                    SET NOCOUNT ON;

                DECLARE @DateFromFilter DATETIME = @DateFrom;
                DECLARE @DateToFilter   DATETIME = DATEADD(DAY, 1, @DateTo); -- < @DateTo + 1 día

                ------------------------------------------------------------
                -- 1) Borrar TODO lo del rango en la tabla persistente
                ------------------------------------------------------------
                DELETE FROM dbo.BillingOrderPaymentData
                WHERE OrderDate >= @DateFromFilter
                  AND OrderDate <  @DateToFilter;

                ------------------------------------------------------------
                -- 2) Insertar TODOS los registros del rango (sin incremental)
                ------------------------------------------------------------
                INSERT INTO dbo.BillingOrderPaymentData
                (
                    ClientId, OrderId, OrderCode, OrderBillingStatus,
                    PatientFirstName, PatientMiddleName, PatientLastName,
                    PatientGender, PatientId, PatientBirthDate,
                    OrderStatus, OrderDate, OrderCollectionDate, OrderCreationDate,
                    InvoiceId, InvoiceCode, InvoiceDate, InvoiceStatus,
                    InvoiceBalance, InvoiceBilled,
                    OrderBilled, BillingInfo, InvoicePaid, OrderPaid,
                    OrderCost, TransactionType, BillTypeId, PayerId,
                    OrderLastModifiedDate, InvoiceLastModifiedDate,
                    PaymentLastModifiedDate, CalcAllTransactions, CreatedAt,
                    InvoiceAdjustment, OrderAdjustment, Active,	[CreatedDate],
						[LastModifiedDate]
                )
                SELECT 
                    o.PatientClientId,
                    o.Id,
                    o.CodeValue AS OrderCode,
                    o.BillingStatus,
                    o.PatientFirstName,
                    o.PatientMiddleName,
                    o.PatientLastName,
                    o.PatientGender,
                    o.PatientId,
                    p.BirthDate,
                    o.Status,
                    o.OrderDate,
                    o.CollectionDate,
                    o.CreationDate,
                    bi.Id AS InvoiceId,
                    bt.Code AS InvoiceCode,
                    CONVERT(DATE,bt.Date) AS InvoiceDate,
                    bi.Status AS InvoiceStatus,
                    bi.Balance,
                    bt.Amount AS InvoiceBilled,
                        CASE 
                            WHEN (bt.TransactionClientId   IS NOT NULL) 
                                 THEN  ISNULL(InvCost.Billed,0) 
								 ELSE bt.Amount
                        END AS OrderBilled,
                    CASE 
                        WHEN bt.TransactionBillTypeId IS NOT NULL THEN 0
                        WHEN bt.TransactionClientId   IS NOT NULL THEN 1
                        ELSE 2
                    END AS BillingInfo,
                    0.0 AS InvoicePaid,      -- se calculará luego
                    0.0 AS OrderPaid,        -- se calculará luego
                    ISNULL(InvCost.Cost,0) AS OrderCost,
                    0 AS TransactionType,
                    bt.TransactionBillTypeId,
                    bt.TransactionPayerId,
                    o.LastModifiedDate,
                    ISNULL(
                        (SELECT MAX(bt2.LastModifiedDate)
                         FROM BillingTransactions bt2
                         WHERE bt2.ParentTransactionId = bt.Id
                           AND bt2.HoldCriteria = 0),
                        bt.LastModifiedDate
                    ) AS InvoiceLastModifiedDate,
                    NULL AS PaymentLastModifiedDate,
                    NULL AS CalcAllTransactions,
                    GETDATE() AS CreatedAt,
                    0.0 AS InvoiceAdjustment, -- se calculará luego
                    0.0 AS OrderAdjustment,    -- se calculará luego
					1 as Active,
					GetDate() as CreatedDate,
					GetDate() as LastModifiedDate
                FROM BillingInvoiceOrders bio
                INNER JOIN BillingInvoices bi 
                    ON bi.Id = bio.BillingInvoice_Id
                INNER JOIN BillingTransactions bt 
                    ON bt.Id = bi.Id
                INNER JOIN Orders o 
                    ON o.Id = bio.Order_Id
                INNER JOIN Patients p 
                    ON p.Id = o.PatientId
                LEFT JOIN
                (
                    -- calculo de costo, billed y patient responsibility por invoice + order
                    SELECT 
                        bid.InvoiceId, 
                        c.OrderId, 
                        SUM(t.Cost) AS Cost, 
                        SUM(c.Price * c.Units) AS Billed, 
                        SUM(c.CoIns + c.CoPay + c.Deductible + c.PatientResponsabilityAmount) AS PatientResponsabilityBilled
                    FROM BillingInvoicesData bid
                    INNER JOIN Charges c ON c.Id = bid.ChargeId 
                    LEFT JOIN TestCharges tc ON tc.Id = c.Id 
                    LEFT JOIN Tests t ON t.Id = tc.TestId
                    GROUP BY bid.InvoiceId, c.OrderId
                ) AS InvCost 
                    ON InvCost.InvoiceId = bi.Id 
                   AND InvCost.OrderId   = o.Id
                WHERE 
                    bt.HoldCriteria = 0
                    AND o.OrderDate >= @DateFromFilter
                    AND o.OrderDate <  @DateToFilter;

                ------------------------------------------------------------
                -- 3) Calcular pagos y ajustes para TODO el rango
                ------------------------------------------------------------
                ;WITH BaseRows AS
                (
                    SELECT *
                    FROM dbo.BillingOrderPaymentData
                    WHERE OrderDate >= @DateFromFilter
                      AND OrderDate <  @DateToFilter
                ),
                InvoiceAgg AS
                (
                    SELECT
                        b.InvoiceId,
                        MAX(b.InvoiceBilled) AS InvoiceBilled
                    FROM BaseRows b
                    GROUP BY b.InvoiceId
                ),
                Payments AS
                (
                    SELECT
                        bt.ParentTransactionId AS InvoiceId,
                        SUM(CASE WHEN bt.TransactionType IN (1,4) THEN bt.Amount ELSE 0 END) AS RawPayment,
                        SUM(CASE WHEN bt.TransactionType = 6 THEN bt.Amount ELSE 0 END)       AS RawAdjustment,
                        MAX(bt.LastModifiedDate) AS PaymentLastModifiedDate
                    FROM dbo.BillingTransactions bt
                    WHERE 
                        bt.ParentTransactionId IS NOT NULL
                        AND bt.TransactionType IN (1,4,6)
                        AND bt.HoldCriteria = 0
                    GROUP BY bt.ParentTransactionId
                )
                SELECT
                    ia.InvoiceId,
                    CASE 
                        WHEN p.RawPayment IS NULL THEN 0
                        WHEN p.RawPayment > ia.InvoiceBilled THEN ia.InvoiceBilled
                        ELSE p.RawPayment
                    END AS InvoicePaid,
                    CASE 
                        WHEN p.RawAdjustment IS NULL THEN 0
                        WHEN p.RawAdjustment > ia.InvoiceBilled THEN ia.InvoiceBilled
                        ELSE p.RawAdjustment
                    END AS InvoiceAdjustment,
                    p.PaymentLastModifiedDate
                INTO #InvoicePay
                FROM InvoiceAgg ia
                LEFT JOIN Payments p
                    ON p.InvoiceId = ia.InvoiceId;

                ------------------------------------------------------------
                -- 4) BillingInfo 0 o 2 (pago/ajuste completos a nivel orden)
                ------------------------------------------------------------
                UPDATE b
                SET 
                    b.InvoicePaid             = ISNULL(ip.InvoicePaid, 0),
                    b.OrderPaid               = ISNULL(ip.InvoicePaid, 0),
                    b.InvoiceAdjustment       = ISNULL(ip.InvoiceAdjustment, 0),
                    b.OrderAdjustment         = ISNULL(ip.InvoiceAdjustment, 0),
                    b.PaymentLastModifiedDate = ip.PaymentLastModifiedDate
                FROM dbo.BillingOrderPaymentData b
                LEFT JOIN #InvoicePay ip
                    ON ip.InvoiceId = b.InvoiceId
                WHERE b.BillingInfo IN (0,2)
                  AND b.OrderDate >= @DateFromFilter
                  AND b.OrderDate <  @DateToFilter;

                ------------------------------------------------------------
                -- 5) BillingInfo = 1 (BillTo = 1) reparto secuencial
                ------------------------------------------------------------
                ;WITH B1 AS
                (
                    SELECT
                        b.Id,
                        b.InvoiceId,
                        b.OrderId,
                        b.OrderBilled,
                        b.InvoiceDate,
                        ip.InvoicePaid,
                        ip.InvoiceAdjustment,
                        ip.PaymentLastModifiedDate,

                        SUM(b.OrderBilled) OVER(
                            PARTITION BY b.InvoiceId
                            ORDER BY b.InvoiceDate, b.InvoiceId, b.OrderId DESC
                            ROWS BETWEEN UNBOUNDED PRECEDING AND CURRENT ROW
                        ) AS CumBilled,

                        SUM(b.OrderBilled) OVER(
                            PARTITION BY b.InvoiceId
                            ORDER BY b.InvoiceDate, b.InvoiceId, b.OrderId DESC
                            ROWS BETWEEN UNBOUNDED PRECEDING AND 1 PRECEDING
                        ) AS PrevCumBilled
                    FROM dbo.BillingOrderPaymentData b
                    LEFT JOIN #InvoicePay ip
                        ON ip.InvoiceId = b.InvoiceId
                    WHERE b.BillingInfo = 1
                      AND b.OrderDate >= @DateFromFilter
                      AND b.OrderDate <  @DateToFilter
                ),
                Calc AS
                (
                    SELECT
                        Id,
                        InvoicePaid           = ISNULL(InvoicePaid, 0),
                        InvoiceAdjustment     = ISNULL(InvoiceAdjustment, 0),
                        PaymentLastModifiedDate,
                        OrderBilled,
                        PrevCumBilled         = ISNULL(PrevCumBilled, 0),
                        CumBilled,
                        OrderPayment =
                            CASE 
                                WHEN InvoicePaid <= ISNULL(PrevCumBilled,0) THEN 0
                                WHEN InvoicePaid >= CumBilled THEN OrderBilled
                                ELSE InvoicePaid - ISNULL(PrevCumBilled,0)
                            END,
                        OrderAdjustmentCalc =
                            CASE 
                                WHEN InvoiceAdjustment <= ISNULL(PrevCumBilled,0) THEN 0
                                WHEN InvoiceAdjustment >= CumBilled THEN OrderBilled
                                ELSE InvoiceAdjustment - ISNULL(PrevCumBilled,0)
                            END
                    FROM B1
                )
                UPDATE b
                SET 
                    b.InvoicePaid             = c.InvoicePaid,
                    b.OrderPaid               = c.OrderPayment,
                    b.InvoiceAdjustment       = c.InvoiceAdjustment,
                    b.OrderAdjustment         = c.OrderAdjustmentCalc,
                    b.PaymentLastModifiedDate = c.PaymentLastModifiedDate
                FROM dbo.BillingOrderPaymentData b
                INNER JOIN Calc c
                    ON c.Id = b.Id;

                DROP TABLE #InvoicePay;
            END
            ");
            Sql(@"
                CREATE OR ALTER   PROCEDURE [dbo].[Billing_RefreshOrderPaymentData]
                    @DateFrom  DATE,
                    @DateTo    DATE
                AS
                BEGIN
                    SET NOCOUNT ON;

                    DECLARE @DateFromFilter DATETIME = @DateFrom;
                    DECLARE @DateToFilter   DATETIME = DATEADD(DAY, 1, @DateTo); -- < @DateTo + 1 día

	                --Lista de ordenes a procesar
                    DECLARE @OrdersToProcess dbo.IntegerList;  

		                 ;WITH OrdersChanged AS
		                (
			                -- ordenes que cambiaron
			                SELECT DISTINCT bopd.OrderId
			                FROM dbo.BillingOrderPaymentData bopd
			                INNER JOIN dbo.Orders o
				                ON o.Id = bopd.OrderId
			                WHERE 
				                o.OrderDate >= @DateFromFilter
				                AND o.OrderDate <  @DateToFilter
				                AND bopd.OrderLastModifiedDate <> o.LastModifiedDate
		                ),
		                OrdersNew AS
		                (
			                -- ordenes nuevas ()
			                SELECT o.Id AS OrderId
			                FROM dbo.Orders o
			                LEFT JOIN dbo.BillingOrderPaymentData bopd
				                ON bopd.OrderId = o.Id
			                WHERE
				                o.OrderDate >= @DateFromFilter
				                AND o.OrderDate <  @DateToFilter
				                AND bopd.OrderId IS NULL
		                ),
			                InvoiceChanged AS
				                (
					                -- invoices y pagos que cambiaron
					                SELECT DISTINCT bopd.OrderId
					                FROM dbo.BillingOrderPaymentData bopd
					                INNER JOIN dbo.BillingInvoices bi
						                ON bi.Id = bopd.InvoiceId          
					                INNER JOIN dbo.BillingTransactions inv
						                ON inv.Id = bi.Id                  
					                OUTER APPLY
					                (
						                SELECT 
							                ISNULL(
								                (SELECT MAX(bt.LastModifiedDate)
								                 FROM BillingTransactions bt 
								                 WHERE bt.ParentTransactionId = inv.Id And bt.HoldCriteria = 0),
								                inv.LastModifiedDate
							                ) AS InvoiceLastModifiedDateCalc
					                ) x
					                INNER JOIN dbo.BillingInvoiceOrders bio
						                ON bio.BillingInvoice_Id = bi.Id
					                INNER JOIN dbo.Orders o
						                ON o.Id = bio.Order_Id
					                WHERE 
						                o.OrderDate >= @DateFromFilter
						                AND o.OrderDate <  @DateToFilter
						                AND ISNULL(bopd.InvoiceLastModifiedDate, '19000101') 
							                <> ISNULL(x.InvoiceLastModifiedDateCalc, '19000101')
				                )

		                INSERT INTO @OrdersToProcess (n)
		                SELECT OrderId FROM OrdersChanged
		                UNION
		                SELECT OrderId FROM InvoiceChanged
		                UNION
		                SELECT OrderId FROM OrdersNew;

                   --borrando las ordenes con cambios
                    DELETE bopd
                    FROM dbo.BillingOrderPaymentData bopd
                    INNER JOIN @OrdersToProcess otp ON otp.n = bopd.OrderId;

	                --insertando los nuevos valores
                    INSERT INTO [dbo].[BillingOrderPaymentData] (
                        [ClientId],[OrderId],[OrderCode],[OrderBillingStatus],
                        [PatientFirstName],[PatientMiddleName],[PatientLastName],
                        [PatientGender],[PatientId],[OrderStatus],[OrderDate],
                        [OrderCollectionDate],[OrderCreationDate],[InvoiceId],
                        [InvoiceCode],[InvoiceDate],[InvoiceStatus],[InvoiceBalance],
                        [InvoiceBilled],[BillingInfo],[OrderBilled],[OrderCost],
                        [PatientBirthDate],[TransactionType],[BillTypeId],[PayerId],
                        [OrderLastModifiedDate],[InvoiceLastModifiedDate],
                        [PaymentLastModifiedDate],[CalcAllTransactions],[CreatedAt],
						[InvoicePaid],
                        [OrderPaid],
                        [InvoiceAdjustment],
                        [OrderAdjustment],  
						[Active],
						[CreatedDate],
						[LastModifiedDate]
                    )
                    SELECT 
                        Orders.PatientClientId,
                        Orders.Id,
                        Orders.CodeValue AS OrderCode,
                        Orders.BillingStatus,
                        Orders.PatientFirstName,
                        Orders.PatientMiddleName,
                        Orders.PatientLastName,
                        Orders.PatientGender,
                        Orders.PatientId,
                        Orders.Status,
                        Orders.OrderDate,
                        Orders.CollectionDate,
                        Orders.CreationDate,
                        BillingInvoices.Id AS InvoiceId,
                        BillingTransactions.Code AS InvoiceCode,
                        CONVERT(DATE,BillingTransactions.Date) AS InvoiceDate,
                        BillingInvoices.Status AS InvoiceStatus,
                        BillingInvoices.Balance,
                        BillingTransactions.Amount,
                        -- BillingInfo (BillTo)
                        CASE 
                            WHEN BillingTransactions.TransactionBillTypeId IS NOT NULL THEN 0
                            WHEN BillingTransactions.TransactionClientId   IS NOT NULL THEN 1
                            ELSE 2
                        END AS BillingInfo,
                        CASE 
                            WHEN (BillingTransactions.TransactionClientId   IS NOT NULL) 
                                 THEN  ISNULL(InvCost.Billed,0) 
							ELSE BillingTransactions.Amount
                        END AS OrderBilled,
                        ISNULL(InvCost.Cost,0) AS OrderCost,
                        Patients.BirthDate,
                        0 AS TransactionType,
                        BillingTransactions.TransactionBillTypeId,
                        BillingTransactions.TransactionPayerId,
                        Orders.LastModifiedDate,
		                ISNULL(
			                (SELECT MAX(bt.LastModifiedDate)
			                 FROM BillingTransactions bt 
			                 WHERE bt.ParentTransactionId = BillingTransactions.Id),
			                BillingTransactions.LastModifiedDate
		                ) AS InvoiceLastModifiedDate,
                        NULL AS PaymentLastModifiedDate,
                        NULL AS CalcAllTransactions,
                        GETDATE() AS CreatedAt,
						    0.0 AS InvoicePaid,
							0.0 AS OrderPaid,
							0.0 AS InvoiceAdjustment,
							0.0 AS OrderAdjustment,
						    1 AS Active,
						GETDATE() AS CreatedDate,
						GETDATE() AS LastModifiedDate
                    FROM BillingTransactions 
                    INNER JOIN BillingInvoices 
                        ON BillingTransactions.Id = BillingInvoices.Id
                    INNER JOIN BillingInvoiceOrders 
                        ON BillingInvoices.Id = BillingInvoiceOrders.BillingInvoice_Id 
                    INNER JOIN Orders 
                        ON BillingInvoiceOrders.Order_Id = Orders.Id 
                    INNER JOIN @OrdersToProcess otp 
                        ON otp.n = Orders.Id
                    INNER JOIN Patients 
                        ON Orders.PatientId = Patients.Id
                    LEFT JOIN
                    (
                        -- calculo de costo, billed y patient responsibility por invoice + order
                        SELECT 
                            BillingInvoicesData.InvoiceId, 
                            Charges.OrderId, 
                            SUM(Tests.Cost) AS Cost, 
                            SUM(Charges.Price * Charges.Units) AS Billed, 
                            SUM(Charges.CoIns + Charges.CoPay + Charges.Deductible + Charges.PatientResponsabilityAmount) AS PatientResponsabilityBilled
                        FROM BillingInvoicesData 
                        INNER JOIN Charges ON BillingInvoicesData.ChargeId = Charges.Id 
                        LEFT JOIN TestCharges ON TestCharges.Id = Charges.Id 
                        LEFT JOIN Tests ON TestCharges.TestId = Tests.Id
                        GROUP BY BillingInvoicesData.InvoiceId, Charges.OrderId
                    ) AS InvCost 
                        ON BillingInvoiceOrders.BillingInvoice_Id = InvCost.InvoiceId 
                       AND BillingInvoiceOrders.Order_Id = InvCost.OrderId
                    WHERE 
                        BillingTransactions.HoldCriteria = 0
                        AND Orders.OrderDate >= @DateFromFilter
                        AND Orders.OrderDate <  @DateToFilter;

                     ;WITH BaseRows AS
                    (
                        -- Solo las órdenes que estamos procesando en esta ejecución
                        SELECT b.*
                        FROM dbo.BillingOrderPaymentData b
                        INNER JOIN @OrdersToProcess otp ON otp.n = b.OrderId
                    ),
                    InvoiceAgg AS
                    (
                        -- Tomamos el InvoiceBilled de lo persistido para esas invoices
                        SELECT
                            b.InvoiceId,
                            MAX(b.InvoiceBilled) AS InvoiceBilled
                        FROM BaseRows b
                        GROUP BY b.InvoiceId
                    ),
                    Payments AS
                    (
                        -- Pagos y ajustes por factura (InvoiceId)
                        SELECT
                            bt.ParentTransactionId AS InvoiceId,
                            SUM(CASE WHEN bt.TransactionType IN (1,4) THEN bt.Amount ELSE 0 END) AS RawPayment,
                            SUM(CASE WHEN bt.TransactionType = 6 THEN bt.Amount ELSE 0 END)       AS RawAdjustment,
                            MAX(bt.LastModifiedDate) AS PaymentLastModifiedDate
                        FROM dbo.BillingTransactions bt
                        WHERE 
                            bt.ParentTransactionId IS NOT NULL
                            AND bt.TransactionType IN (1,4,6)
                            AND bt.HoldCriteria = 0
                        GROUP BY bt.ParentTransactionId
                    )
                    ------------------------------------------------------------
                    -- Guardamos pagos/ajustes por factura en una tabla temporal,
                    -- limitados a no superar InvoiceBilled
                    ------------------------------------------------------------
                    SELECT
                        ia.InvoiceId,
                        CASE 
                            WHEN p.RawPayment IS NULL THEN 0
                            WHEN p.RawPayment > ia.InvoiceBilled THEN ia.InvoiceBilled
                            ELSE p.RawPayment
                        END AS InvoicePaid,
                        CASE 
                            WHEN p.RawAdjustment IS NULL THEN 0
                            WHEN p.RawAdjustment > ia.InvoiceBilled THEN ia.InvoiceBilled
                            ELSE p.RawAdjustment
                        END AS InvoiceAdjustment,
                        p.PaymentLastModifiedDate
                    INTO #InvoicePay
                    FROM InvoiceAgg ia
                    LEFT JOIN Payments p
                        ON p.InvoiceId = ia.InvoiceId;

                    ------------------------------------------------------------
                    -- Caso BillingInfo 0 o 2
                    -- (InvoicePaid / InvoiceAdjustment se aplican completos a la orden)
                    ------------------------------------------------------------
                    UPDATE b
                    SET 
                        b.InvoicePaid             = ISNULL(ip.InvoicePaid, 0),
                        b.OrderPaid               = ISNULL(ip.InvoicePaid, 0),
                        b.InvoiceAdjustment       = ISNULL(ip.InvoiceAdjustment, 0),
                        b.OrderAdjustment         = ISNULL(ip.InvoiceAdjustment, 0),
                        b.PaymentLastModifiedDate = ip.PaymentLastModifiedDate
                    FROM dbo.BillingOrderPaymentData b
                    INNER JOIN @OrdersToProcess otp ON otp.n = b.OrderId
                    LEFT JOIN #InvoicePay ip
                        ON ip.InvoiceId = b.InvoiceId
                    WHERE b.BillingInfo IN (0,2);

                    ------------------------------------------------------------
                    -- Caso BillingInfo = 1 (BillTo = 1)
                    -- Reparto secuencial de pagos y ajustes entre órdenes
                    ------------------------------------------------------------
                    ;WITH B1 AS
                    (
                        SELECT
                            b.Id,
                            b.InvoiceId,
                            b.OrderId,
                            b.OrderBilled,
                            b.InvoiceDate,
                            ip.InvoicePaid,
                            ip.InvoiceAdjustment,
                            ip.PaymentLastModifiedDate,

                            -- acumulado de OrderBilled por factura
                            SUM(b.OrderBilled) OVER(
                                PARTITION BY b.InvoiceId
                                ORDER BY b.InvoiceDate, b.InvoiceId, b.OrderId DESC
                                ROWS BETWEEN UNBOUNDED PRECEDING AND CURRENT ROW
                            ) AS CumBilled,

                            -- acumulado hasta la fila anterior
                            SUM(b.OrderBilled) OVER(
                                PARTITION BY b.InvoiceId
                                ORDER BY b.InvoiceDate, b.InvoiceId, b.OrderId DESC
                                ROWS BETWEEN UNBOUNDED PRECEDING AND 1 PRECEDING
                            ) AS PrevCumBilled
                        FROM dbo.BillingOrderPaymentData b
                        INNER JOIN @OrdersToProcess otp ON otp.n = b.OrderId
                        LEFT JOIN #InvoicePay ip
                            ON ip.InvoiceId = b.InvoiceId
                        WHERE b.BillingInfo = 1
                    ),
                    Calc AS
                    (
                        SELECT
                            Id,
                            InvoicePaid           = ISNULL(InvoicePaid, 0),
                            InvoiceAdjustment     = ISNULL(InvoiceAdjustment, 0),
                            PaymentLastModifiedDate,
                            OrderBilled,
                            PrevCumBilled         = ISNULL(PrevCumBilled, 0),
                            CumBilled,
                            -- reparto de pagos
                            OrderPayment =
                                CASE 
                                    WHEN InvoicePaid <= ISNULL(PrevCumBilled,0) THEN 0
                                    WHEN InvoicePaid >= CumBilled THEN OrderBilled
                                    ELSE InvoicePaid - ISNULL(PrevCumBilled,0)
                                END,
                            -- reparto de ajustes
                            OrderAdjustmentCalc =
                                CASE 
                                    WHEN InvoiceAdjustment <= ISNULL(PrevCumBilled,0) THEN 0
                                    WHEN InvoiceAdjustment >= CumBilled THEN OrderBilled
                                        ELSE InvoiceAdjustment - ISNULL(PrevCumBilled,0)
                                    END
                            FROM B1
                        )
                        UPDATE b
                        SET 
                            b.InvoicePaid             = c.InvoicePaid,
                            b.OrderPaid               = c.OrderPayment,
                            b.InvoiceAdjustment       = c.InvoiceAdjustment,
                            b.OrderAdjustment         = c.OrderAdjustmentCalc,
                            b.PaymentLastModifiedDate = c.PaymentLastModifiedDate
                        FROM dbo.BillingOrderPaymentData b
                        INNER JOIN Calc c
                            ON c.Id = b.Id;

                        DROP TABLE #InvoicePay;

                    END

                ");
            Sql(@"
                CREATE OR ALTER   PROCEDURE [dbo].[Billing_GetOrderPaymentData]
                    @DateFrom  DATE,
                    @DateTo    DATE
                AS
                BEGIN
                    SET NOCOUNT ON;


                        EXEC [dbo].[Billing_RefreshOrderPaymentData]
                            @DateFrom = @DateFrom,
                            @DateTo = @DateTo

                    SELECT  *
                    FROM    [dbo].[BillingOrderPaymentData] AS b
                    WHERE   (@DateFrom IS NULL OR b.OrderDate >= @DateFrom)
                        AND (@DateTo   IS NULL OR b.OrderDate < DATEADD(DAY, 1, @DateTo))
                    ORDER BY b.InvoiceDate DESC, b.OrderId;

                END                
                ");
        }
        
        public override void Down()
        {
            Sql("DROP PROCEDURE IF EXISTS [dbo].[Billing_RecalculateOrderPaymentDataFull]");
            Sql("DROP PROCEDURE IF EXISTS [dbo].[Billing_RefreshOrderPaymentData]");
            Sql("DROP PROCEDURE IF EXISTS [dbo].[Billing_GetPerdiemPaymentData]");
            DropIndex("dbo.BillingOrderPaymentData", "IX_OrderId");
            DropIndex("dbo.BillingOrderPaymentData", "IX_InvoiceId");
            DropIndex("dbo.BillingOrderPaymentData", "IX_OrderDate");
            DropTable("dbo.BillingOrderPaymentData");
        }
    }
}
