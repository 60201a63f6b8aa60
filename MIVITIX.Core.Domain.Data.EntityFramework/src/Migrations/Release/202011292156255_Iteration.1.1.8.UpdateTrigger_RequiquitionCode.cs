/*
 * Changes the insert trigger that stamps each new requisition with a per-day sequence and a
 * 13-character code. It switches the day being counted from the collection date to the created
 * date, the prefix from two letters to one, and the number from five digits to six. The trigger
 * walks the inserted rows in Id order. Each row's UPDATE is visible to the next row's MAX lookup,
 * so rows inserted together on one day get consecutive numbers. Down restores the collection-date
 * version.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118UpdateTrigger_RequiquitionCode : DbMigration
    {
        /// <summary>
        /// ALTER TRIGGER needs Trigger_RequisitionCode to exist already on Requisitions, and the
        /// whole body is replaced.
        /// </summary>
        public override void Up()
        {
            // The day filter compares calendar dates, not a 24-hour span: datediff(DAY) between
            // 23:59 and 00:01 of the next day is 1. MAX ignores NULL sequences, and when the day
            // has no numbered row it yields NULL. That NULL is set to 0, so the day's first
            // requisition gets 1. Worked example: with a MaxSequence of 41 and AutomaticGenerated
            // set, the sequence is 42. The suffix '42' is padded with four zeros to '000042', and
            // the code is 'A', then the six MMddyy digits, then '000042'. That is 1+6+6 = 13
            // characters, matching @temp.
            Sql(@"ALTER TRIGGER [dbo].[Trigger_RequisitionCode] 
                       ON[dbo].[Requisitions]
                       AFTER INSERT
                    AS
                    BEGIN
                        BEGIN TRANSACTION


                            DECLARE @Id INT
                            DECLARE @CreatedDate DATETIME
                            DECLARE @IsAutomaticGenerated BIT
                            DECLARE @MaxSequence INTEGER
                            DECLARE @temp VARCHAR(13)
                            DECLARE @strreq VARCHAR(2)
                            DECLARE @date VARCHAR(6)
                            DECLARE @code VARCHAR(6)
                            DECLARE @suffix VARCHAR(5)
                            DECLARE @sequence INTEGER


                            DECLARE c CURSOR FOR SELECT Id, CreatedDate, AutomaticGenerated FROM Inserted ORDER BY Id

                            OPEN c;
                                FETCH NEXT FROM c INTO @Id, @CreatedDate, @IsAutomaticGenerated
                            WHILE @@FETCH_STATUS = 0

                            BEGIN
                                SELECT @MaxSequence = MAX(Sequence) FROM Requisitions
                                WHERE /*Id <= @Id AND*//*Esta condicional hace que el trigger funcione mal, solo corre los repetidos*/
                                      datediff(DAY, CreatedDate, @CreatedDate) = 0

                                IF @MaxSequence IS NULL
                                    SET @MaxSequence = 0

                                IF @IsAutomaticGenerated = 1
                                    set @strreq = 'A'
                                ELSE
                                    set @strreq = 'R'



                                set @sequence = @MaxSequence + 1
                                set @date = format(@CreatedDate, 'MMddyy')
                                set @suffix = convert(varchar, @sequence)
                                set @code = REPLICATE('0', 6 - LEN(@suffix)) + @suffix

                                set @temp = @strreq + @date + @code
                                UPDATE Requisitions
                                SET Sequence = @sequence,
                                    CodeValue = @temp
                                WHERE Id = @Id

                                FETCH NEXT FROM c INTO @Id, @CreatedDate, @IsAutomaticGenerated

                            END
                        CLOSE c
                        DEALLOCATE c
                        COMMIT
                    END");
        }
        
        /// <summary>
        /// Down numbers requisitions within their collection day, so one entered late continues
        /// that collection day's sequence.
        /// </summary>
        public override void Down()
        {
            // Worked example: a sequence of 42 on a row that is not automatic yields 'LR', then
            // the six MMddyy digits of CollectionDate, then '00042'. That is 2+6+5 = 13
            // characters. Because this version and Up count different dates, rolling back switches
            // which rows share a day's sequence.
            Sql(@"
                        ALTER TRIGGER [dbo].[Trigger_RequisitionCode] 
                           ON  [dbo].[Requisitions] 
                           AFTER INSERT
                        AS 
                        BEGIN
	                        BEGIN TRANSACTION

		                        DECLARE @Id INT
		                        DECLARE @CollectionDate DATETIME
		                        DECLARE @IsAutomaticGenerated BIT
		                        DECLARE @MaxSequence INTEGER

		                        DECLARE @temp VARCHAR(13)
		                        DECLARE @strreq VARCHAR(2)
		                        DECLARE @date VARCHAR(6)
		                        DECLARE @code VARCHAR(5)
		                        DECLARE @suffix VARCHAR(5)
		                        DECLARE @sequence INTEGER

		                        DECLARE c CURSOR FOR SELECT Id, CollectionDate, AutomaticGenerated FROM Inserted ORDER BY Id

		                        OPEN c;
		                        FETCH NEXT FROM c INTO @Id, @CollectionDate, @IsAutomaticGenerated
		                        WHILE @@FETCH_STATUS = 0
		                        BEGIN
			                        SELECT @MaxSequence = MAX(Sequence) FROM Requisitions
			                        WHERE /*Id <= @Id AND*//*Esta condicional hace que el trigger funcione mal, solo corre los repetidos*/
				                          datediff(DAY, CollectionDate, @CollectionDate) = 0

			                        IF @MaxSequence IS NULL
				                        SET @MaxSequence = 0

			                        IF @IsAutomaticGenerated=1 
				                        set @strreq = 'AR' 
			                        ELSE
				                        set @strreq = 'LR'


			                        set @sequence = @MaxSequence+1
			                        set @date = format(@CollectionDate,'MMddyy')
			                        set @suffix = convert(varchar, @sequence)
			                        set @code = REPLICATE('0',5-LEN(@suffix))+@suffix
			   
			                        set @temp =@strreq + @date + @code 

			                        UPDATE Requisitions
			                        SET Sequence = @sequence,
				                        CodeValue = @temp
			                        WHERE Id = @Id

			                        FETCH NEXT FROM c INTO @Id, @CollectionDate, @IsAutomaticGenerated
		                        END
	                        CLOSE c
	                        DEALLOCATE c
	                        COMMIT
                        END

            ");
        }
    }
}
