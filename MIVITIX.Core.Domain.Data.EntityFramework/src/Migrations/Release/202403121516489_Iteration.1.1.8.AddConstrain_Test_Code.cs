/*
 * Makes every test code distinct and then puts a unique index on Tests.Code. The SQL must run
 * first, because creating a unique index over duplicate values fails. Down removes only the index
 * and leaves the renamed codes as they are.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddConstrain_Test_Code : DbMigration
    {
        public override void Up()
        {
            // For each code that occurs more than once, rows are numbered within that code in no
            // set order. Every row after the first gets its number appended after a dot. For
            // example, three rows with code A become A, A.2 and A.3. Which row keeps the bare code
            // is arbitrary.
            Sql(@"
                    --Declaramos una variable para el contador
                    DECLARE @Counter INT = 1;

                    --Creamos un cursor para iterar sobre los registros duplicados
                    DECLARE duplicate_cursor CURSOR FOR
                    SELECT Code
                    FROM Tests
                    GROUP BY Code
                    HAVING COUNT(Code) > 1;

                    --Variables para almacenar los datos del cursor
                    DECLARE @CurrentCode nVARCHAR(25);

                    --Abrimos el cursor
                    OPEN duplicate_cursor;

                    --Obtenemos el primer registro duplicado
                    FETCH NEXT FROM duplicate_cursor INTO @CurrentCode;

                    --Iteramos sobre los registros duplicados
                    WHILE @@FETCH_STATUS = 0
                    BEGIN
	                    -- inicializando el contador para cada código duplicado
	                    SET @Counter = 2;

                    --Actualizamos los códigos duplicados excepto el primero


	                    --Select
	                    --    t.Code + '.' + CAST(t.rn AS nvarchar)
	                     UPDATE t SET
	                     Code = t.Code + '.' + CAST(t.rn AS nvarchar)

	                    FROM(
		                    SELECT Code, ROW_NUMBER() OVER(PARTITION BY Code ORDER BY(SELECT NULL)) AS rn

		                    FROM Tests

		                    WHERE Code = @CurrentCode
	                    ) t
	                    WHERE t.rn > 1;


                    --Obtenemos el siguiente registro duplicado

	                    FETCH NEXT FROM duplicate_cursor INTO @CurrentCode;
                    END

                    -- Cerramos y liberamos el cursor
                    CLOSE duplicate_cursor;
                    DEALLOCATE duplicate_cursor;
                    go
                ");
            // Besides enforcing the deduplicated state, this index rejects any later insert or
            // update that would repeat an existing code.
            CreateIndex("dbo.Tests", "Code", unique: true);
            
        }
        
        public override void Down()
        {
            DropIndex("dbo.Tests", new[] { "Code" });
        }
    }
}
