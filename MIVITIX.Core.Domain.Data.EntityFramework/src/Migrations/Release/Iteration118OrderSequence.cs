/*
 * Adds dbo.OrderSequence as a log of issued order sequence numbers. It also rewrites the AFTER
 * INSERT trigger on dbo.Orders so that each new order takes the next number for the current day
 * from that table, instead of computing it from Orders. Up creates the table before altering the
 * trigger that reads it. Down restores the older trigger body, then drops the composite index on
 * M2MOrderTest and the table.
 */
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118OrderSequence : DbMigration
    {
        /// <summary>
        /// This array is shared by CreateIndex and DropIndex so both resolve to the same composite
        /// index over OrderId, TestId and Level. Changing the list in only one place would leave
        /// Down unable to find the index.
        /// </summary>
        readonly string[] _fields = { "OrderId", "TestId", "Level" };

        public override void Up()
        {

            // ID is a nonclustered identity primary key. The trigger below adds one row for each
            // number it issues, with the time it was issued, so the table grows by one row per
            // inserted order.
            Sql(@"
               CREATE TABLE dbo.OrderSequence
                (
	                ID   INTEGER   NOT NULL   IDENTITY(1,1)
                        PRIMARY KEY NONCLUSTERED,
                    Sequence    INTEGER    NOT NULL,
                    CreateDate    DATETIME   NOT NULL
                )");
            CreateIndex("dbo.M2MOrderTest", _fields);


            // For each inserted row, in Id order, the trigger locks OrderSequence exclusively
            // until commit, which serializes concurrent inserts. If the table is completely empty,
            // it seeds it once with today's highest Orders.Sequence, or 0. It then takes today's
            // highest Sequence, adds one and pads the result to five digits: a maximum of 41 gives
            // "00042". CodeValue is the first active location prefix by Code, plus MMddyy, plus
            // that number. CONCAT treats a missing prefix as empty. When no row exists for today,
            // the count starts again at 1.
            Sql(@"
                    ALTER TRIGGER[dbo].[Trigger_OrderCode]
                       ON[dbo].[Orders]
                       AFTER INSERT
                    AS
                    BEGIN

                        BEGIN TRANSACTION


                            DECLARE @Id INT
                            DECLARE @CreatedDate DATETIME
                            DECLARE @IsAutomaticGenerated BIT
                            DECLARE @MaxSequence INTEGER
                            DECLARE @temp VARCHAR(13)
                            DECLARE @date VARCHAR(6)
                            DECLARE @code VARCHAR(5)
                            DECLARE @suffix VARCHAR(5)
                            DECLARE @sequence INTEGER
                            DECLARE @locationPrefix VARCHAR(2)
                            DECLARE c CURSOR FOR SELECT Id, CreatedDate, AutomaticGenerated FROM Inserted ORDER BY Id

                            OPEN c;
                                FETCH NEXT FROM c INTO @Id, @CreatedDate, @IsAutomaticGenerated

                            WHILE @@FETCH_STATUS = 0

                            BEGIN
                                DECLARE @currentDate Datetime
                                Set @currentDate = GetDate()
                               set @date = format(@currentDate, 'MMddyy')

                                IF(NOT EXISTS(Select 1  FROM OrderSequence WITH (TABLOCKX, HOLDLOCK)))
                                BEGIN
                                        INSERT INTO OrderSequence(Sequence, CreateDate)
                                        SELECT ISNULL(MAX(Sequence),0),@currentDate FROM Orders
                                        WHERE datediff(DAY, CreatedDate, @currentDate) = 0

                                END

                                SELECT @MaxSequence = MAX(Sequence) FROM OrderSequence WITH (TABLOCKX, HOLDLOCK)
                                WHERE datediff(DAY, CreateDate, @currentDate) = 0

                                IF(exists(SELECT  1 FROM Locations WHERE Active = 1 and OrderPrefix is not null and OrderPrefix <> ''))
                                    SET @locationPrefix = (SELECT TOP 1  OrderPrefix FROM Locations WHERE Active = 1 and OrderPrefix is not null and OrderPrefix<> '' Order by Code)


			                    IF @MaxSequence IS NULL
                                    SET @MaxSequence = 0


                                set @sequence = @MaxSequence + 1
                                set @suffix = convert(varchar, @sequence)
                                set @code = REPLICATE('0', 5 - LEN(@suffix)) + @suffix

                                set @temp = CONCAT(CONCAT(@locationPrefix, @date), @code)

                                INSERT INTO OrderSequence(Sequence, CreateDate)
                                VALUES(@sequence, @currentDate)


                                UPDATE Orders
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
        /// Down must replace the trigger before the table is dropped, because the Up trigger reads
        /// and writes dbo.OrderSequence on every order insert.
        /// </summary>
        public override void Down()
        {
            // This body matches the Up trigger except that it reads MAX(Sequence) from Orders
            // created today, takes no table lock and writes nothing to dbo.OrderSequence.
            Sql(@"
                    ALTER TRIGGER [dbo].[Trigger_OrderCode] 
                       ON  [dbo].[Orders] 
                       AFTER INSERT
                    AS 
                    BEGIN
	                    BEGIN TRANSACTION

		                    DECLARE @Id INT
		                    DECLARE @CreatedDate DATETIME
		                    DECLARE @IsAutomaticGenerated BIT
		                    DECLARE @MaxSequence INTEGER

		                    DECLARE @temp VARCHAR(13)
		                    DECLARE @date VARCHAR(6)
		                    DECLARE @code VARCHAR(5)
		                    DECLARE @suffix VARCHAR(5)
		                    DECLARE @sequence INTEGER
		                    DECLARE @locationPrefix VARCHAR(2)

		                    DECLARE c CURSOR FOR SELECT Id, CreatedDate, AutomaticGenerated FROM Inserted ORDER BY Id

		                    OPEN c;
		                    FETCH NEXT FROM c INTO @Id, @CreatedDate, @IsAutomaticGenerated
		                    WHILE @@FETCH_STATUS = 0
		                    BEGIN
			                    set @date = format(GetDate(),'MMddyy')
			                    SELECT @MaxSequence = MAX(Sequence) FROM Orders
			                    WHERE datediff(DAY, CreatedDate, GetDate()) = 0

                                IF (exists(SELECT  1 FROM Locations WHERE Active=1 and OrderPrefix is not null and OrderPrefix <> '' ))
			                        SET @locationPrefix = (SELECT TOP 1  OrderPrefix FROM Locations WHERE Active=1 and OrderPrefix is not null and OrderPrefix <> '' Order by Code)


			                    IF @MaxSequence IS NULL
				                    SET @MaxSequence = 0

			                    set @sequence = @MaxSequence+1
			                    set @suffix = convert(varchar, @sequence)
			                    set @code = REPLICATE('0',5-LEN(@suffix))+@suffix
			   
			                    set @temp =   CONCAT(CONCAT(@locationPrefix,@date),@code)


			                    UPDATE Orders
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
            // The index is dropped by the same column list used in Up, then the table is dropped,
            // now that no trigger refers to it.
            DropIndex("dbo.M2MOrderTest", _fields);
            DropTable("dbo.OrderSequence");

        }
    }
}
