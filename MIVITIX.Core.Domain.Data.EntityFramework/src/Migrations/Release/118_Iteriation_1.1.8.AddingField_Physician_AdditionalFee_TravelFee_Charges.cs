namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingField_Physician_AdditionalFee_TravelFee_Charges : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingField_Physician_AdditionalFee_TravelFee_Charges));

        public override void Up()
        {
            AddColumn("dbo.M2MBillingAditionalFeeOrder", "PhysicianId", c => c.Int());
            AddColumn("dbo.M2MBillingTravelFeeOrder", "PhysicianId", c => c.Int());
            CreateIndex("dbo.M2MBillingAditionalFeeOrder", "PhysicianId");
            CreateIndex("dbo.M2MBillingTravelFeeOrder", "PhysicianId");
            AddForeignKey("dbo.M2MBillingAditionalFeeOrder", "PhysicianId", "dbo.Physicians", "Id");
            AddForeignKey("dbo.M2MBillingTravelFeeOrder", "PhysicianId", "dbo.Physicians", "Id");

            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @PhysicianId int
                AS
                BEGIN

	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	                DECLARE @NewChargeIds table(Id   INT );

                DECLARE
	                @TravelFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @TravelFeeUnits INT,
					@M2mPhysicianId INT


                DECLARE cursor_Travel CURSOR

                FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, m2m.BillingUnits, m2m.PhysicianId
                FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
                WHERE        (m2m.OrderId = @OrderId)
	     

                OPEN cursor_Travel;

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId

                WHILE @@FETCH_STATUS = 0
                BEGIN
	                IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TravelFeeId AND t.ChargeType = 8))
	                BEGIN
		                    INSERT INTO @CptCodes
					                SELECT Price_RuleId,CptCodeId,Price,(Quantity * @TravelFeeUnits) FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,8 ,@TravelFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
                  BEGIN
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    VALUES(NULL,@CPTCodeId, IIF(@Price IS NULL , 0,@Price),@TravelFeeUnits)
                  END
     			  IF (@M2mPhysicianId Is null and @PhysicianId is not null)
	        		  SET @M2mPhysicianId = @PhysicianId

   		                       INSERT INTO [dbo].[Charges]
		                       ([ParentChargeId],
			                    [OrderId],
			                    [OrderingPhysicianId],
			                    [RenderingProviderId],
			                    [Status],
			                    [Price],
			                    [Units],
			                    [Active],
			                    [CreatedDate],
			                    [LastModifiedDate],
			                    [CptCode_Id],
			                    [PriceRule_Id],
			                    BillMode)
			                    OUTPUT INSERTED.Id
			                    INTO @NewChargeIds
			                    SELECT        NULL AS [ParentChargeId],
			                    @orderId AS [OrderId],
			                    @M2mPhysicianId,
			                    NULL AS [RenderingProviderId],
			                    1,
			                    c.Price,
			                    c.Quantity,
			                    1,
			                    GETDATE(),/* [CreatedDate] */
			                    GETDATE(),  /* [LastModifiedDate] */
			                    c.CptCodeId, /*  [CptCode_Id] */
			                    c.Price_RuleId, /*  [[PriceRule_Id]] */
			                    @BillTo
			                    FROM 
			                    @CptCodes c

                                   INSERT [dbo].[TravelFeeCharges]
						                   ([Id],
							                TravelFeeId)
                                    SELECT Id, @TravelFeeId FROM @NewChargeIds

		                   DELETE FROM @NewChargeIds
		                   DELETE FROM  @CptCodes
	   				                END
	                ELSE 
					                UPDATE #TempCharges  
					                SET KeepCharge = 1
					                WHERE OrderId = @OrderId AND ChargeId = @TravelFeeId AND ChargeType = 8
                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits, @M2mPhysicianId
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END");
            Sql(@"CREATE OR ALTER       PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFee]
	            -- Add the parameters for the stored procedure here
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @PhysicianId int
            AS
            BEGIN
	            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	            DECLARE @NewChargeIds table(Id   INT );

            DECLARE
	            @AdditionalFeeId INT,
				@M2mPhysicianId INT


            DECLARE cursor_Additional CURSOR

            FOR SELECT
		            m2m.AditionalFeeId, m2m.PhysicianId
	            FROM M2MBillingAditionalFeeOrder m2m
	            WHERE m2m.OrderId = @OrderId 
	                 

            OPEN cursor_Additional;

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId, @M2mPhysicianId

            WHILE @@FETCH_STATUS = 0
            BEGIN

			IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @AdditionalFeeId AND t.ChargeType = 2))
				BEGIN

				  INSERT INTO @CptCodes
				  SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,2 ,@AdditionalFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)
              IF NOT EXISTS(SELECT 1 FROM @CptCodes)
              BEGIN
					IF EXISTS(SELECT 1 FROM  M2MBillingAditionalFeeCptCode WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity
						FROM  M2MBillingAditionalFeeCptCode mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId
				  ELSE
			      		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT NULL, NULL,  0, 1
              END
			  IF (@M2mPhysicianId Is null and @PhysicianId is not null)
			  Set @M2mPhysicianId = @PhysicianId
				              /*Creando los charges de Tipo Test (PADRE)*/
   		                       INSERT INTO [dbo].[Charges]
			                       ([ParentChargeId],
				                    [OrderId],
				                    [OrderingPhysicianId],
				                    [RenderingProviderId],
				                    [Status],
				                    [Price],
				                    [Units],
				                    [Active],
				                    [CreatedDate],
				                    [LastModifiedDate],
				                    [CptCode_Id],
				                    [PriceRule_Id],
									[BillMode])
				                    OUTPUT INSERTED.Id
				                    INTO @NewChargeIds
				                    SELECT        NULL AS [ParentChargeId],
				                    @orderId AS [OrderId],
				                    @M2mPhysicianId, 
				                    NULL AS [RenderingProviderId],
				                    1,
				                    c.Price,
				                    c.Quantity,
				                    1,
				                    GETDATE(),/* [CreatedDate] */
				                    GETDATE(),  /* [LastModifiedDate] */
				                    c.CptCodeId, /*  [CptCode_Id] */
				                    c.Price_RuleId, /*  [[PriceRule_Id]] */
									@BillTo
				                    FROM 
				                    @CptCodes c

                                   INSERT [dbo].[AdditionalFeeCharges]
						               ([Id],
							            AdditionalFeeId)

                               SELECT id, @AdditionalFeeId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @AdditionalFeeId, 2,1,1,1  FROM @NewChargeIds


			 	               DELETE FROM @NewChargeIds
			 	               DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @AdditionalFeeId AND ChargeType = 2

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId, @M2mPhysicianId
            END;

            CLOSE cursor_Additional;

            DEALLOCATE cursor_Additional;

            END

");

        }
        
        public override void Down()
        {
            DropForeignKey("dbo.M2MBillingTravelFeeOrder", "PhysicianId", "dbo.Physicians");
            DropForeignKey("dbo.M2MBillingAditionalFeeOrder", "PhysicianId", "dbo.Physicians");
            DropIndex("dbo.M2MBillingTravelFeeOrder", new[] { "PhysicianId" });
            DropIndex("dbo.M2MBillingAditionalFeeOrder", new[] { "PhysicianId" });
            DropColumn("dbo.M2MBillingTravelFeeOrder", "PhysicianId");
            DropColumn("dbo.M2MBillingAditionalFeeOrder", "PhysicianId");

            Sql(@"CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeTravelFee]
	                -- Add the parameters for the stored procedure here
	                @OrderId int,
	                @BillTo int,
	                @BillTypeId int,
	                @PayerId int,
	                @ClientId int,
	                @PatientId int,
	                @PhysicianId int
                AS
                BEGIN

	                DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	                DECLARE @NewChargeIds table(Id   INT );

                    DECLARE
	                @TravelFeeId INT,
	                @CPTCodeId INT,
	                @Price DECIMAL (18,2),
	                @TravelFeeUnits int


                DECLARE cursor_Travel CURSOR

                FOR SELECT        m2m.TravelFeeId,BillingTravelFees.BillingCptCodeId,  BillingCptCodes.Price, m2m.BillingUnits
                FROM            M2MBillingTravelFeeOrder AS m2m INNER JOIN
                                         BillingTravelFees ON m2m.TravelFeeId = BillingTravelFees.Id LEFT OUTER JOIN
                                         BillingCptCodes ON BillingTravelFees.BillingCptCodeId = BillingCptCodes.Id
                WHERE        (m2m.OrderId = @OrderId)
	     

                OPEN cursor_Travel;

                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits

                WHILE @@FETCH_STATUS = 0
                BEGIN
	                IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @TravelFeeId AND t.ChargeType = 8))
	                BEGIN
		                    INSERT INTO @CptCodes
					                SELECT Price_RuleId,CptCodeId,Price,(Quantity * @TravelFeeUnits) FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,8 ,@TravelFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

                  IF NOT EXISTS(SELECT 1 FROM @CptCodes)
                  BEGIN
                    INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
                    VALUES(NULL,@CPTCodeId, IIF(@Price IS NULL , 0,@Price),@TravelFeeUnits)
                  END
   		                       INSERT INTO [dbo].[Charges]
		                       ([ParentChargeId],
			                    [OrderId],
			                    [OrderingPhysicianId],
			                    [RenderingProviderId],
			                    [Status],
			                    [Price],
			                    [Units],
			                    [Active],
			                    [CreatedDate],
			                    [LastModifiedDate],
			                    [CptCode_Id],
			                    [PriceRule_Id],
			                    BillMode)
			                    OUTPUT INSERTED.Id
			                    INTO @NewChargeIds
			                    SELECT        NULL AS [ParentChargeId],
			                    @orderId AS [OrderId],
			                    @PhysicianId,
			                    NULL AS [RenderingProviderId],
			                    1,
			                    c.Price,
			                    c.Quantity,
			                    1,
			                    GETDATE(),/* [CreatedDate] */
			                    GETDATE(),  /* [LastModifiedDate] */
			                    c.CptCodeId, /*  [CptCode_Id] */
			                    c.Price_RuleId, /*  [[PriceRule_Id]] */
			                    @BillTo
			                    FROM 
			                    @CptCodes c
                                   INSERT [dbo].[TravelFeeCharges]
						                   ([Id],
							                TravelFeeId)
                                    SELECT Id, @TravelFeeId FROM @NewChargeIds

		                   DELETE FROM @NewChargeIds
		                   DELETE FROM  @CptCodes
	   				                END
	                ELSE 
					                UPDATE #TempCharges  
					                SET KeepCharge = 1
					                WHERE OrderId = @OrderId AND ChargeId = @TravelFeeId AND ChargeType = 8
                FETCH NEXT FROM cursor_Travel INTO
	                @TravelFeeId, @CPTCodeId, @Price, @TravelFeeUnits
                END;

                CLOSE cursor_Travel;
                DEALLOCATE cursor_Travel;
                END");
            Sql(@"CREATE OR ALTER     PROCEDURE [dbo].[BillingOrder_CreateChargeAdditionalFee]
	            -- Add the parameters for the stored procedure here
	            @OrderId int,
	            @BillTo int,
	            @BillTypeId int,
	            @PayerId int,
	            @ClientId int,
	            @PatientId int,
	            @PhysicianId int
            AS
            BEGIN
	            DECLARE @CptCodes  TABLE (Price_RuleId INT,  CptCodeId INT,  Price DECIMAL(18,2),  Quantity INT  )
	            DECLARE @NewChargeIds table(Id   INT );

            DECLARE
	            @AdditionalFeeId INT


            DECLARE cursor_Additional CURSOR

            FOR SELECT
		            m2m.AditionalFeeId
	            FROM M2MBillingAditionalFeeOrder m2m
	            WHERE m2m.OrderId = @OrderId 
	                 

            OPEN cursor_Additional;

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId

            WHILE @@FETCH_STATUS = 0
            BEGIN

			IF (NOT EXISTS(SELECT 1 FROM  #TempCharges t WHERE t.OrderId = @OrderId AND t.ChargeId = @AdditionalFeeId AND t.ChargeType = 2))
				BEGIN
				  INSERT INTO @CptCodes
				  SELECT Price_RuleId,CptCodeId,Price,Quantity FROM [dbo].[BillingOrder_GetCptCodePriceRules] ( @BillTo ,2 ,@AdditionalFeeId ,@BillTypeId ,@PayerId ,@ClientId ,@PatientId)

              IF NOT EXISTS(SELECT 1 FROM @CptCodes)
              BEGIN
					IF EXISTS(SELECT 1 FROM  M2MBillingAditionalFeeCptCode WHERE M2MBillingAditionalFeeCptCode.BillingAditionalFeeId = @AdditionalFeeId)
						INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT nULL, mcpt.BillingCptCodeId,  cpt.Price, mcpt.Quantity
						FROM  M2MBillingAditionalFeeCptCode mcpt INNER JOIN  BillingCptCodes cpt ON mcpt.BillingCptCodeId = cpt.Id
						WHERE mcpt.BillingAditionalFeeId = @AdditionalFeeId
				  ELSE
			      		INSERT INTO @CptCodes (Price_RuleId, CptCodeId, Price, Quantity)
						SELECT NULL, NULL,  0, 1
              END

   		                       INSERT INTO [dbo].[Charges]
			                       ([ParentChargeId],
				                    [OrderId],
				                    [OrderingPhysicianId],
				                    [RenderingProviderId],
				                    [Status],
				                    [Price],
				                    [Units],
				                    [Active],
				                    [CreatedDate],
				                    [LastModifiedDate],
				                    [CptCode_Id],
				                    [PriceRule_Id],
									[BillMode])
				                    OUTPUT INSERTED.Id
				                    INTO @NewChargeIds
				                    SELECT        NULL AS [ParentChargeId],
				                    @orderId AS [OrderId],
				                    @PhysicianId, /* OJO que physician se debe poner, el de la orden */
				                    NULL AS [RenderingProviderId],
				                    1,
				                    c.Price,
				                    c.Quantity,
				                    1,
				                    GETDATE(),/* [CreatedDate] */
				                    GETDATE(),  /* [LastModifiedDate] */
				                    c.CptCodeId, /*  [CptCode_Id] */
				                    c.Price_RuleId, /*  [[PriceRule_Id]] */
									@BillTo
				                    FROM 
				                    @CptCodes c
				                    /*Creando los charges de Tipo Test (HIJO - TEST)*/
                               INSERT [dbo].[AdditionalFeeCharges]
						               ([Id],
							            AdditionalFeeId)

                               SELECT id, @AdditionalFeeId FROM @NewChargeIds

							INSERT INTO #TempCharges (Id, OrderId, ChargeId ,ChargeType ,  Status, KeepCharge, NewCharge) 
							SELECT Id, @OrderId, @AdditionalFeeId, 2,1,1,1  FROM @NewChargeIds


			 	               DELETE FROM @NewChargeIds
			 	               DELETE FROM  @CptCodes
				END
				ELSE 
					UPDATE #TempCharges  
					SET KeepCharge = 1
					WHERE OrderId = @OrderId AND ChargeId = @AdditionalFeeId AND ChargeType = 2

            FETCH NEXT FROM cursor_Additional INTO
	            @AdditionalFeeId
            END;

            CLOSE cursor_Additional;

            DEALLOCATE cursor_Additional;

            END

");

        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202208081651160_Iteration.1.1.8.AddingField_Physician_AdditionalFee_TravelFee_Charges"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
