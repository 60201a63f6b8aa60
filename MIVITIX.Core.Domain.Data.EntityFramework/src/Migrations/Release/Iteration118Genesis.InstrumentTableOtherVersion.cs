/*
 * Entity Framework 6 migration that creates the dbo.Instrument table. Up declares every column
 * through an anonymous type, where each property name becomes the column name and each builder
 * call sets its type, nullability and length, and then makes Id the primary key. The operations
 * are only recorded while Up runs, and the SQL provider turns them into DDL when the migration is
 * applied.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        /// <summary>
        /// The migrator calls Up when moving the database forward past this migration. Creating the
        /// same table again fails, because the migration history table records this step and it is
        /// not run twice.
        /// </summary>
        public override void Up()
        {
            // On SQL Server, string columns are Unicode by default, so maxLength 50 gives
            // nvarchar(50), and writing a 51-character LogPath is rejected. Serial has no
            // maxLength and becomes nvarchar(max). Columns without nullable: false, such as
            // LisFieldId and Date, accept NULL, and no foreign key is declared for LisFieldId
            // here. Id is an identity column, so the database assigns its values. RowVersion is a
            // rowversion column that SQL Server fills and changes on every write to the row, so
            // callers never supply it even though it is non-nullable.
            CreateTable(
                "dbo.Instrument",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        LogPath = c.String(nullable: false, maxLength: 50),
                        ArchiveDir = c.String(nullable: false, maxLength: 50),
                        ProcDir = c.String(maxLength: 3000),
                        HostAddress = c.String(maxLength: 50),
                        Initiator = c.String(maxLength: 50),
                        OrderRole = c.String(maxLength: 50),
                        ResultRole = c.String(maxLength: 50),
                        User = c.String(maxLength: 50),
                        Password = c.String(maxLength: 50),
                        Serial = c.String(),
                        Supplier = c.String(maxLength: 50),
                        Character = c.Boolean(nullable: false),
                        AllowResultUpload = c.Boolean(nullable: false),
                        WorkListPath = c.String(maxLength: 3000),
                        DebugMode = c.Boolean(nullable: false),
                        LIS = c.Boolean(nullable: false),
                        Month = c.Boolean(nullable: false),
                        Day = c.Boolean(nullable: false),
                        Year = c.Boolean(nullable: false),
                        Hour = c.Boolean(nullable: false),
                        Minute = c.Boolean(nullable: false),
                        Strict = c.Boolean(nullable: false),
                        ExtendedProcessing = c.String(maxLength: 50),
                        OBRField = c.Boolean(nullable: false),
                        OBXField = c.Boolean(nullable: false),
                        QCField = c.Boolean(nullable: false),
                        QALField = c.Boolean(nullable: false),
                        ORCField = c.Boolean(nullable: false),
                        WBCField = c.Boolean(nullable: false),
                        RBCField = c.Boolean(nullable: false),
                        HCTField = c.Boolean(nullable: false),
                        NeutrophilsPercField = c.Boolean(nullable: false),
                        NeutrophilsField = c.Boolean(nullable: false),
                        LymphField = c.Boolean(nullable: false),
                        MonoField = c.Boolean(nullable: false),
                        Port = c.Int(nullable: false),
                        EosField = c.Boolean(nullable: false),
                        PLTField = c.Boolean(nullable: false),
                        MCVField = c.Boolean(nullable: false),
                        MPVField = c.Boolean(nullable: false),
                        PCTField = c.Boolean(nullable: false),
                        HGBField = c.Boolean(nullable: false),
                        MCHCField = c.Boolean(nullable: false),
                        BasophilsField = c.Boolean(nullable: false),
                        LisFieldId = c.Int(),
                        FieldDelimiter = c.String(maxLength: 15),
                        ComponentDelimiter = c.String(maxLength: 15),
                        RepeatDelimiter = c.String(maxLength: 15),
                        EscapeDelimiter = c.String(maxLength: 15),
                        UploadWorkList = c.Boolean(nullable: false),
                        Date = c.DateTime(),
                        LastModified = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
        }
    }
}
