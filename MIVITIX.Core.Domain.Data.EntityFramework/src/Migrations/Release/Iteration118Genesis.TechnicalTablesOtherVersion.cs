/*
 * Creates four tables in the Technical schema when the database is migrated up: sample types,
 * application areas, log types and log entries. Entity Framework runs Up through DbMigration, and
 * the migration's Id and stored target model come from the IMigrationMetadata members in the
 * designer part of this partial class.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;

    /// <summary>
    ///     All changes for iteration 118.
    /// </summary>
    public partial class Iteration118Genesis : DbMigration
    {
        /// <summary>
        ///     Code to run when migrating to the next version with updates from this version.
        /// </summary>
        public override void Up()
        {
            #region Create Tables

            // Each table's ID is built by c.Int(false, true), which makes it non-nullable and an
            // identity, so the database assigns it on insert. Columns called with no arguments,
            // such as DisplayOrderNumber, are nullable. Price is decimal(18,2): it keeps two
            // fractional digits and at most 16 before the point, so 12.345 cannot be held exactly.
            this.CreateTable(
                "Technical.SampleType",
                c => new
                {
                    ID = c.Int(false, true),
                    DisplayOrderNumber = c.Int(),
                    IsDisplayed = c.Int(),
                    IsActive = c.Int(),
                    HashCode = c.Int(),
                    Container_ID = c.Int(),
                    Department_ID = c.Int(),
                    Priority_ID = c.Int(),
                    SortOrder = c.Int(nullable: false),
                    MigratedVersion = c.Int(),
                    Volume = c.Int(nullable: false),
                    Quantity = c.Int(nullable: false),
                    Price = c.Decimal(nullable: false, precision: 18, scale: 2),
                    ReferralRequired = c.Boolean(false),
                    LIMSModified = c.DateTime(),
                    LastModified = c.DateTime(),
                    RowVersion = c.Binary(
                        nullable: false,
                        fixedLength: true,
                        timestamp: true,
                        storeType: "rowversion")
                });

            // The RowVersion column, repeated in all four tables, is a non-nullable rowversion
            // that SQL Server fills on insert and changes on each update of the row. Entity
            // Framework can compare it to detect concurrent edits when it is mapped as a
            // concurrency token.
            this.CreateTable(
                "Technical.ApplicationArea",
                c => new
                {
                    ID = c.Int(false, true),
                    Application_ID = c.Int(nullable: false),
                    DisplayOrderNumber = c.Int(),
                    Created = c.DateTime(),
                    IsDeleted = c.Boolean(false),
                    LIMSModified = c.DateTime(),
                    LastModified = c.DateTime(),
                    RowVersion = c.Binary(
                        nullable: false,
                        fixedLength: true,
                        timestamp: true,
                        storeType: "rowversion")
                });

            // LogType requires Created, ValidFrom, AllowedAction and MigratedVersion, while
            // SampleType leaves MigratedVersion nullable. Strings given no length, such as
            // DisplayName and Description, become nvarchar(max) under the SQL Server provider.
            this.CreateTable(
                "Technical.LogType",
                c => new
                {
                    ID = c.Int(false, true),
                    DisplayName = c.String(),
                    Created = c.DateTime(nullable: false),
                    ValidFrom = c.DateTime(nullable: false),
                    AllowedAction = c.Int(nullable: false),
                    Description = c.String(),
                    Icon = c.Binary(),
                    MigratedVersion = c.Int(nullable: false),
                    IsDeleted = c.Boolean(false),
                    LIMSModified = c.DateTime(),
                    LastModified = c.DateTime(),
                    RowVersion = c.Binary(
                        nullable: false,
                        fixedLength: true,
                        timestamp: true,
                        storeType: "rowversion")
                });

            // LogEntry refers to a log type through the non-nullable integer LogType_ID, so every
            // row must carry one. UniqueID and Message are also required, but Started, Finished
            // and Acknowledged are nullable, so an entry can be stored before any of those times
            // is known.
            this.CreateTable(
                "Technical.LogEntry",
                c => new
                {
                    ID = c.Int(false, true),
                    UniqueID = c.Guid(nullable: false),
                    Message = c.String(nullable: false),
                    Created = c.DateTime(nullable: false),
                    Started = c.DateTime(),
                    Finished = c.DateTime(),
                    Acknowledged = c.DateTime(),
                    UserName = c.String(),
                    MachineName = c.String(),
                    Source = c.String(),
                    Details = c.String(),
                    LogType_ID = c.Int(nullable: false),
                    IsDeleted = c.Boolean(false),
                    LIMSModified = c.DateTime(),
                    LastModified = c.DateTime(),
                    RowVersion = c.Binary(
                        nullable: false,
                        fixedLength: true,
                        timestamp: true,
                        storeType: "rowversion")
                });

        #endregion
        }
        
        /// <summary>
        ///     Code to run when migrating from this version back to the previous version with updates from this version.
        /// </summary>
        public override void Down()
        {
            
        }
    }
}
