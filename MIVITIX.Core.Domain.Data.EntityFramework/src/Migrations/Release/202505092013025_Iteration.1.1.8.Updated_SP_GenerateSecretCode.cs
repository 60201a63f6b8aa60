/*
 * Replaces the BillingInvoice_GenerateSecretCode procedure, which writes a 10-character SecretCode
 * to BillingInvoices. The new version builds the code by picking characters from a fixed set,
 * using a salted SHA2_256 hash. Down restores the earlier version, which took a cut of the Base64
 * text of an unsalted hash.
 */
using System.Data.Entity.Migrations;
    
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118Updated_SP_GenerateSecretCode : DbMigration
    {
        public override void Up()
        {
            // Each call appends 32 bytes from CRYPT_GEN_RANDOM to the invoice text before hashing,
            // so the same invoice gets a new code on every run. Character i uses hash byte (i %
            // 32) + 1, so i = 1 to 10 read bytes 2 to 11; a byte of 200 gives 200 % 62 + 1 = 15,
            // the letter O. The invoice is read from BillingTransactions and written to
            // BillingInvoices under the same Id. If no transaction row matches, the code and date
            // stay null and CONCAT treats them as empty.
            Sql(@"
                    CREATE OR ALTER procedure [dbo].[BillingInvoice_GenerateSecretCode] @invoiceId int
                                    as
                                    begin
                        DECLARE @invoiceCode VARCHAR(20);
                        DECLARE @invoiceCreatedDate DATETIME;
                        DECLARE @source VARCHAR(MAX);
                        DECLARE @hashBytes VARBINARY(32);  -- SHA2_256 produces 32 bytes
                        DECLARE @secretCode VARCHAR(10);
                        DECLARE @alphanumericChars VARCHAR(62) = 'ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789';
                        DECLARE @secretCodeLength INT = 10;
                        DECLARE @i INT;
                        DECLARE @randomIndex INT;

                        SELECT
                            @invoiceCode = Code,
                            @invoiceCreatedDate = CreatedDate
                        FROM
                            BillingTransactions
                        WHERE
                            Id = @invoiceId;

                        SET @source = CONCAT(CONVERT(VARCHAR(MAX), @invoiceCreatedDate), CONVERT(VARCHAR(MAX), @invoiceId), @invoiceCode);
                        SET @hashBytes = HASHBYTES('SHA2_256', CONVERT(VARBINARY(MAX), @source) + CRYPT_GEN_RANDOM(32));

                        SET @secretCode = '';
                        SET @i = 1;

                        WHILE @i <= @secretCodeLength
                        BEGIN
                            -- Use bytes from the hash directly
                            SET @randomIndex = (CONVERT(INT, SUBSTRING(@hashBytes, (@i % 32) + 1, 1)) % 62) + 1;  -- Cycle through hash bytes

                            SET @secretCode = @secretCode + SUBSTRING(@alphanumericChars, @randomIndex, 1);
                            SET @i = @i + 1;
                        END;

                        UPDATE BillingInvoices
                        SET SecretCode = @secretCode
                        WHERE Id = @invoiceId;
                    END
                ");
        }
        
        public override void Down()
        {
            // This earlier version hashes only the invoice date, id and code, so the same invoice
            // always yields the same code. The XML value call turns the 32-byte hash into 44
            // Base64 characters, and assigning that to the varchar(10) variable keeps only the
            // first 10.
            Sql(@"
                create or alter procedure [dbo].[BillingInvoice_GenerateSecretCode] @invoiceId int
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
                ");
        }
    }
}
