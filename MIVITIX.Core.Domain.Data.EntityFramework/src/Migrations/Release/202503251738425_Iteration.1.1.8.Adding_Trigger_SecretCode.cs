namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118Adding_Trigger_SecretCode : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"
  	                CREATE OR ALTER PROCEDURE [dbo].[BillingInvoice_SetTransactionCode]
	                @Id INT,
                    @TransactionType INT
	                AS
	                BEGIN
                            SET NOCOUNT ON;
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

                            END"       
                );

            Sql(@"
  
                     CREATE OR ALTER TRIGGER[dbo].[Trigger_BillingSecretCode]
                                ON[dbo].[BillingInvoices]
                                AFTER INSERT
                            AS
                            BEGIN

                                BEGIN TRANSACTION

                                    DECLARE @Id INT
                                    DECLARE c CURSOR LOCAL FAST_FORWARD FOR SELECT Id FROM Inserted ORDER BY Id;

                                    OPEN c;
                                        FETCH NEXT FROM c INTO @Id

                                    WHILE @@FETCH_STATUS = 0
                                    BEGIN
					                    EXECUTE [dbo].[BillingInvoice_GenerateSecretCode] @Id
                                    FETCH NEXT FROM c INTO @Id
                                    END
                                CLOSE c
                                DEALLOCATE c
                                COMMIT
                            END               
               ");

            Sql(@"
                DECLARE @ID INT;
                DECLARE BillingCursor CURSOR FOR
                    SELECT ID
                    FROM BillingInvoices
                    WHERE SecretCode IS NULL;

                OPEN BillingCursor;
                FETCH NEXT FROM BillingCursor INTO @ID
                WHILE @@FETCH_STATUS = 0
                BEGIN
                EXECUTE [dbo].[BillingInvoice_GenerateSecretCode] @ID

                    FETCH NEXT FROM BillingCursor INTO @ID
                END
                CLOSE BillingCursor;
                DEALLOCATE BillingCursor;
                ");
        }
        public override void Down()
        {
            
            Sql("DROP TRIGGER [dbo].[Trigger_BillingSecretCode]");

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

                        END"                
                );
        }
        string IMigrationMetadata.Id
        {
            get { return "202503251738425_Iteration.1.1.8.Adding_Trigger_SecretCode"; }
        }
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118Adding_Trigger_SecretCode));
        
    }

}
