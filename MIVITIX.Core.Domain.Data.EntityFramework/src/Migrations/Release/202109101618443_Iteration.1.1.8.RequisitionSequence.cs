/*
 * Switches the numbering done by the Requisitions insert trigger to a new RequisitionSequence
 * table, and Down reverses both changes. Up creates the table and then alters
 * Trigger_RequisitionCode. The new trigger draws each inserted requisition's next number from that
 * table and records each number it uses there. Down puts back the trigger that derives numbers
 * from Requisitions itself, and only then drops the table. Both directions use ALTER TRIGGER, so
 * Trigger_RequisitionCode must already exist on Requisitions.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118RequisitionSequence : DbMigration
    {
        /// <summary>
        /// Runs two raw SQL batches in order. The table comes first because the trigger body
        /// defined next reads from and inserts into RequisitionSequence on every insert into
        /// Requisitions.
        /// </summary>
        public override void Up()
        {
            // ID is an identity primary key, declared nonclustered. Sequence holds each number
            // handed out, and CreateDate holds the server time it was handed out. The trigger
            // matches CreateDate to today by calendar day, so rows from earlier days stay in the
            // table but stop counting. Once the table has any row, a new day starts again at 1.
            // Example: if today's highest logged Sequence is 41, the next requisition gets 42 and
            // a row with 42 is added. If the seed finds 17 already used today, the first
            // requisition gets 18.
            Sql(@"
               CREATE TABLE dbo.RequisitionSequence
                (
	                ID   INTEGER   NOT NULL   IDENTITY(1,1)
                        PRIMARY KEY NONCLUSTERED,
                    Sequence    INTEGER    NOT NULL,
                    CreateDate    DATETIME   NOT NULL
                )");

            // For each inserted requisition, taken in Id order, the trigger builds the code as a
            // prefix letter, then MMddyy of the server time, then the sequence padded to six
            // digits. An automatically generated requisition numbered 42 on 3 September 2021
            // becomes A090321000042. The date comes from GETDATE() at insert time, not from
            // CreatedDate, so the code always carries the day of insertion. When the table is
            // empty it is seeded once from the highest Requisitions.Sequence of the current day, which
            // lets numbering carry on from the numbers already used that day. Each number taken is
            // written back as a new row so that the next row in the same batch gets the next
            // number. A sequence above 999999 makes the padding length negative, and REPLICATE
            // then returns NULL, which leaves CodeValue NULL.
            Sql(@"
                    ALTER TRIGGER [dbo].[Trigger_RequisitionCode] 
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
							   DECLARE @currentDate Datetime
                               Set @currentDate = GetDate()
                               set @date = format(@currentDate, 'MMddyy')

							    IF(NOT EXISTS(Select 1  FROM RequisitionSequence))
                                BEGIN
                                        INSERT INTO RequisitionSequence(Sequence, CreateDate)
                                        SELECT ISNULL(MAX(Sequence),0),@currentDate FROM Requisitions
                                        WHERE datediff(DAY, CreatedDate, @currentDate) = 0

                                END
                                SELECT @MaxSequence = MAX(Sequence) FROM RequisitionSequence
                                WHERE /*Id <= @Id AND*/ /*Esta condicional hace que el trigger funcione mal, solo corre los repetidos*/
                                      datediff(DAY, CreateDate, @currentDate) = 0

                                IF @MaxSequence IS NULL
                                    SET @MaxSequence = 0

                                IF @IsAutomaticGenerated = 1
                                    set @strreq = 'A'
                                ELSE
                                    set @strreq = 'R'



                                set @sequence = @MaxSequence + 1
                                set @suffix = convert(varchar, @sequence)
                                set @code = REPLICATE('0', 6 - LEN(@suffix)) + @suffix

                                set @temp = @strreq + @date + @code

								INSERT INTO RequisitionSequence(Sequence, CreateDate)
                                VALUES(@sequence, @currentDate)

                                UPDATE Requisitions
                                SET Sequence = @sequence,
                                    CodeValue = @temp
                                WHERE Id = @Id

                                FETCH NEXT FROM c INTO @Id, @CreatedDate, @IsAutomaticGenerated

                            END
                        CLOSE c
                        DEALLOCATE c
                        COMMIT
                    END
                    ");
        }
        
        /// <summary>
        /// Restores the earlier trigger body before removing the table. The Up trigger reads and
        /// writes RequisitionSequence, so dropping the table first would make inserts into
        /// Requisitions fail until the trigger was replaced.
        /// </summary>
        public override void Down()
        {
                        // This trigger takes the highest Requisitions.Sequence whose CreatedDate
                        // falls on the same day as the inserted row's CreatedDate. It also builds
                        // the MMddyy text from that CreatedDate. Each UPDATE runs before the next
                        // FETCH, so the next cursor row's MAX sees it, and rows inserted together
                        // get consecutive numbers. Example: with 41 as that day's highest
                        // Sequence, a row with AutomaticGenerated 0 gets 42 and a code made of
                        // 'R', its MMddyy and 000042.
                        Sql(@"
                       ALTER TRIGGER [dbo].[Trigger_RequisitionCode] 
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
                                WHERE /*Id <= @Id AND*/ /*Esta condicional hace que el trigger funcione mal, solo corre los repetidos*/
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
                    END
                    ");

            // Dropped last, once the restored trigger no longer uses it. The numbers logged in
            // this table are lost, while the Sequence and CodeValue values already written to
            // Requisitions remain.
            Sql(@"DROP TABLE dbo.RequisitionSequence");
        }
    }
}
