namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AGENT",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        BRANCH_ID = c.Int(nullable: false),
                        CHILD_DETAILS_ID = c.Int(nullable: false),
                        DRIVER_LICENSE_ID = c.Int(nullable: false),
                        STATUS = c.String(),
                        IS_ACTIVE = c.Boolean(nullable: false),
                        CREATED_ON = c.DateTime(),
                        LAST_MODIFIED_ON = c.DateTime(),
                        ROW_VERSION = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.QUEUE_EVENT",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        EVENT_CODE = c.String(nullable: false, maxLength: 20),
                        SOURCE = c.String(nullable: false, maxLength: 50),
                        ACTION = c.String(nullable: false, maxLength: 50),
                        PAYLOAD_CODE = c.String(maxLength: 50),
                        STATUS = c.String(maxLength: 10),
                        PAYLOAD = c.String(maxLength: 250),
                        PARENT_EVENT_ID = c.Int(),
                        RELATED_EVENT_ID = c.Int(),
                        CORRELATION_ID = c.Int(),
                        USER_ID = c.Int(),
                        CURRENT_STATUS = c.String(maxLength: 4),
                        CALLER_MEMBER_NAME = c.String(maxLength: 50),
                        CALLER_FILE_PATH = c.String(maxLength: 50),
                        MESSAGE_TYPE = c.String(maxLength: 21),
                        QUEUE_PREFIX = c.String(maxLength: 50),
                        EVENT_TYPE = c.String(maxLength: 21),
                        MESSAGE = c.String(maxLength: 250),
                        LAST_ERROR = c.String(maxLength: 100),
                        LAST_STACK_TRACE = c.String(maxLength: 3000),
                        IS_ACTIVE = c.Boolean(nullable: false),
                        CREATED_ON = c.DateTime(),
                        LAST_MODIFIED_ON = c.DateTime(),
                        ROW_VERSION = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.ACCOUNT",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        NAME = c.String(nullable: false, maxLength: 50),
                        TYPE = c.Int(nullable: false),
                        IS_ACTIVE = c.Boolean(nullable: false),
                        CREATED_ON = c.DateTime(),
                        LAST_MODIFIED_ON = c.DateTime(),
                        ROW_VERSION = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.ID);
            
            CreateTable(
                "dbo.RECRUITMENT_SOURCE",
                c => new
                    {
                        ID = c.Int(nullable: false, identity: true),
                        CODE = c.String(maxLength: 6),
                        DESCRIPTION = c.String(nullable: false, maxLength: 100),
                        SORT_ORDER = c.Int(nullable: false),
                        IS_ACTIVE = c.Boolean(nullable: false),
                        CREATED_ON = c.DateTime(),
                        LAST_MODIFIED_ON = c.DateTime(),
                        ROW_VERSION = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.ID);
            
        }
        
        public override void Down()
        {
            DropTable("dbo.RECRUITMENT_SOURCE");
            DropTable("dbo.ACCOUNT");
            DropTable("dbo.QUEUE_EVENT");
            DropTable("dbo.AGENT");
        }
    }
}
