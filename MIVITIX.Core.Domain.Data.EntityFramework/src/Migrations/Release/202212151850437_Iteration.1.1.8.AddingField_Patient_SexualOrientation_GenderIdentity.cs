/*
 * Adds optional gender identity and sexual orientation lookups to patients. Up creates two lookup
 * tables of identical shape, adds nullable reference columns with indexes and foreign keys to
 * Patients, then seeds both tables with fixed rows and explicit ids. Down undoes these steps in
 * reverse order, so constraints and indexes go before the columns and tables they depend on. The
 * companion partial class supplies the migration Id and the stored Target model that Entity
 * Framework compares against.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    /// <summary>
    /// Migration that adds new fields to the patient model
    /// </summary>
    public sealed partial class Iteration118AddingField_Patient_SexualOrientation_GenderIdentity : DbMigration
    {
        public override void Up()
        {

            // RecordTimestamp is a rowversion that SQL Server fills on every insert and update,
            // which is why the seed inserts below leave it out; Code allows 25 characters and Name
            // allows 50.
            CreateTable(
                "dbo.GenderIdentities",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 25),
                        Name = c.String(nullable: false, maxLength: 50),
                        Active = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(nullable: false),
                        RecordTimestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Same columns and limits as GenderIdentities, so both lookups can be handled the same
            // way.
            CreateTable(
                "dbo.SexualOrientations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 25),
                        Name = c.String(nullable: false, maxLength: 50),
                        Active = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(nullable: false),
                        LastModifiedDate = c.DateTime(nullable: false),
                        RecordTimestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            // Both columns are nullable, as the model maps them (optional references), so existing
            // patient rows get NULL and the foreign keys below can be added.
            AddColumn("dbo.Patients", "SexualOrientationId", c => c.Int());
            AddColumn("dbo.Patients", "GenderIdentityId", c => c.Int());
            // Each foreign key column gets its own index; Down drops these by the same column
            // names before it drops the columns.
            CreateIndex("dbo.Patients", "SexualOrientationId");
            CreateIndex("dbo.Patients", "GenderIdentityId");
            // This needs the lookup tables from above and the new Patients columns to exist
            // already, which is why it follows CreateTable and AddColumn.
            AddForeignKey("dbo.Patients", "GenderIdentityId", "dbo.GenderIdentities", "Id");
            AddForeignKey("dbo.Patients", "SexualOrientationId", "dbo.SexualOrientations", "Id");

            // IDENTITY_INSERT lets the seed rows set Id directly instead of taking generated
            // values. SQL Server allows it ON for only one table per session, so it is switched
            // OFF before it is turned on for the second table. Each Code is the Id padded to four
            // digits, for example Id 10 becomes '0010'. GETDATE sets both date columns to the
            // server time. Seeding after the foreign keys are added causes no conflict, because
            // existing patients hold NULL in both columns.
            Sql(@"SET IDENTITY_INSERT [dbo].[GenderIdentities] ON 
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (1, N'0001', N'MALE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (2, N'0002', N'FEMALE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (3, N'0003', N'TRANSGENDER-FEMALE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (4, N'0004', N'TRANSGENDER-MALE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (5, N'0005', N'NON BINARY', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (6, N'0006', N'GENDER NONCONFORMING', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (7, N'0007', N'TRANSGENDER MALE TO FEMALE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (8, N'0008', N'TRANSGENDER FEMALE TO MALE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (9, N'0009', N'DOES NOT WISH TO DISCLOSE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[GenderIdentities] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (10, N'0010', N'NOT PROVIDED', 1, GETDATE(), GETDATE())
                    SET IDENTITY_INSERT [dbo].[GenderIdentities] OFF

                    SET IDENTITY_INSERT [dbo].[SexualOrientations] ON 
                    INSERT [dbo].[SexualOrientations] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (1, N'0001', N'BISEXUAL', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[SexualOrientations] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (2, N'0002', N'HETEROSEXUAL', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[SexualOrientations] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (3, N'0003', N'HOMOSEXUAL', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[SexualOrientations] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (4, N'0004', N'DOES NOT WISH TO DISCLOSE', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[SexualOrientations] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (5, N'0005', N'NOT PROVIDED', 1, GETDATE(), GETDATE())
                    INSERT [dbo].[SexualOrientations] ([Id], [Code], [Name], [Active], [CreatedDate], [LastModifiedDate]) VALUES (6, N'0006', N'DO NOT KNOW', 1, GETDATE(), GETDATE())
                    SET IDENTITY_INSERT [dbo].[SexualOrientations] OFF
               ");
        }
        
        /// <summary>
        /// Runs the steps of Up in reverse so that no object is dropped while something still
        /// depends on it.
        /// </summary>
        public override void Down()
        {
            // The foreign keys go first, because SQL Server will not drop a table that a
            // constraint still references.
            DropForeignKey("dbo.Patients", "SexualOrientationId", "dbo.SexualOrientations");
            DropForeignKey("dbo.Patients", "GenderIdentityId", "dbo.GenderIdentities");
            // The indexes must be dropped before their columns, because SQL Server rejects
            // dropping a column that an index still uses.
            DropIndex("dbo.Patients", new[] { "GenderIdentityId" });
            DropIndex("dbo.Patients", new[] { "SexualOrientationId" });
            // The patient data in these columns is lost, because they are removed with no backup.
            DropColumn("dbo.Patients", "GenderIdentityId");
            DropColumn("dbo.Patients", "SexualOrientationId");
            // The tables are dropped last, and the seeded rows go with them, so running Up again
            // can insert the same ids.
            DropTable("dbo.SexualOrientations");
            DropTable("dbo.GenderIdentities");
        }
    }
}
