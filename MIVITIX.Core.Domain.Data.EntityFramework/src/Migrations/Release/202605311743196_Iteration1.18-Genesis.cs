using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AMS_MembershipUser",
                c => new
                {
                    ID = c.Int(nullable: false, identity: true),
                    IsActive = c.Int(nullable: false),
                    RevisionNo = c.Int(nullable: false),
                    TenantID = c.Int(nullable: false),
                    Age = c.String(maxLength: 150),
                    EmployeeId = c.String(maxLength: 150),
                    Metadata = c.String(maxLength: 3000),
                    IsADUser = c.Boolean(nullable: false),
                    LastLoginDate = c.DateTime(),
                    PasswordChangedDate = c.DateTime(),
                    Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                })
                .PrimaryKey(t => t.ID);

            CreateTable(
                "dbo.AMS_Membership_LOG",
                c => new
                {
                    ID = c.Int(nullable: false, identity: true),
                    AMS_Membership_ID = c.Int(nullable: false),
                    AMS_MembershipUser_ID = c.Int(nullable: false),
                    IsActive = c.Int(),
                    Locked = c.Boolean(nullable: false),
                    RevisionNo = c.Int(nullable: false),
                    IsDeleted = c.Boolean(),
                    TenantID = c.Int(),
                    Metadata = c.String(maxLength: 3000),
                    IsADSynched = c.Boolean(nullable: false),
                    SynchDate = c.DateTime(),
                    LastValidationADDate = c.DateTime(),
                    Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                })
                .PrimaryKey(t => t.ID);

            CreateTable(
                "dbo.AMS_Service",
                c => new
                {
                    ID = c.Int(nullable: false, identity: true),
                    MailboxName = c.String(nullable: false, maxLength: 25),
                    BusinessRulesArguments = c.String(nullable: false, maxLength: 100),
                    Description = c.String(maxLength: 50),
                    CategoryName = c.String(maxLength: 25),
                    Metadata = c.String(maxLength: 3000),
                    UseBusinessRules = c.Boolean(nullable: false),
                    LastTriggerDateAttempt = c.DateTime(),
                    LastTriggerDateSuccess = c.DateTime(),
                    Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                })
                .PrimaryKey(t => t.ID);

            CreateTable(
                "dbo.QueItem_LOG",
                c => new
                {
                    ID = c.Int(nullable: false),
                    IsProcessed = c.Boolean(nullable: false),
                    DataInXML = c.String(maxLength: 3000),
                    IsExclusiveToMe = c.Boolean(nullable: false),
                    DataInRAW = c.Boolean(nullable: false),
                    MailDate = c.DateTime(),
                    ProcessDate = c.DateTime(),
                    Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                })
                .PrimaryKey(t => t.ID);

            CreateTable(
                "dbo.AMS_Membership",
                c => new
                {
                    ID = c.Int(nullable: false, defaultValue: 0, storeType: "int"),
                    AMS_MembershipUser_ID = c.Int(nullable: false, storeType: "int"),
                    IsActive = c.Int(nullable: false, storeType: "int"),
                    RevisionNo = c.Int(nullable: false, storeType: "int"),
                    RoleName = c.String(nullable: false, maxLength: 50, storeType: "nvarchar"),
                    TenantID = c.Int(nullable: false, storeType: "int"),
                    Metadata = c.String(maxLength: 3000, storeType: "nvarchar"),
                    IsADSynched = c.Boolean(nullable: false, storeType: "bit"),
                    SynchDate = c.DateTime(storeType: "datetime2"),
                    LastValidationADDate = c.DateTime(storeType: "datetime2"),
                    Locked = c.Boolean(nullable: false, storeType: "bit"),
                    Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                })
                .PrimaryKey(t => t.ID);

            CreateTable(
                "dbo.QueItem_AddressedTo",
                c => new
                {
                    ID = c.Int(nullable: false, defaultValue: 0, storeType: "int"),
                    AMS_MembershipUser_ID = c.Int(nullable: false, storeType: "int"),
                    QueItem_LOG_ID = c.Int(nullable: false, storeType: "int"),
                    RevisionNo = c.Int(nullable: false, storeType: "int"),
                    TenantID = c.Int(nullable: false, storeType: "int"),
                    Metadata = c.String(maxLength: 3000, storeType: "nvarchar"),
                    IsRead = c.Boolean(nullable: false, storeType: "bit"),
                    MailDate = c.DateTime(storeType: "datetime2"),
                    ProcessDate = c.DateTime(storeType: "datetime2"),
                    Version = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                })
                .PrimaryKey(t => t.ID);
        }

        public override void Down()
        {
        }
    }
}
