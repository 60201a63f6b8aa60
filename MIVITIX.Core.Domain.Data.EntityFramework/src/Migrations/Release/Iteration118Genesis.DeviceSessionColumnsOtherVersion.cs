namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        [System.Serializable]
        private sealed class ColumnDefinitions
        {
            internal object DeviceLogColumns(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                {
                    Id = c.Int(nullable: false, identity: true),
                    Type = c.String(nullable: false, maxLength: 25),
                    Deviceid = c.String(nullable: false, maxLength: 100),
                    Event = c.String(maxLength: 3000),
                    Exception = c.String(maxLength: 3000),
                    URL = c.String(maxLength: 100),
                    Line = c.Int(),
                    Position = c.Int(),
                    Isdebug = c.Boolean(nullable: false),
                    Timestamp = c.DateTime(),
                    Recordedon = c.DateTime(),
                    Rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                };
            }
            
            internal object ClientErrorColumns(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                {
                    Id = c.Int(nullable: false, identity: true),
                    Type = c.String(nullable: false, maxLength: 50),
                    Deviceid = c.String(nullable: false, maxLength: 200),
                    Event = c.String(maxLength: 3000),
                    URL = c.String(maxLength: 1000),
                    Message = c.String(maxLength: 50),
                    Severity = c.String(maxLength: 50),
                    Filename = c.Int(),
                    Column = c.Int(),
                    Line = c.Int(nullable: false),
                    Processed = c.Boolean(nullable: false),
                    Timestamp = c.DateTime(),
                    Recordedon = c.DateTime(),
                    Rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                };
            }
            
            internal object SessionColumns(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new
                {
                    Id = c.Int(nullable: false, identity: true),
                    APIKey = c.String(),
                    Token = c.String(),
                    UserId = c.Int(nullable: false),
                    OrganisationID = c.Int(nullable: false),
                    SessionStatus = c.String(),
                    Logintime = c.String(),
                    Is2FAOK = c.Boolean(nullable: false),
                    Createddate = c.String(),
                    CreatedBy = c.Int(nullable: false),
                    IsActive = c.Boolean(nullable: false),
                    Timestamp = c.DateTime(),
                    Recordedon = c.DateTime(),
                    Rowversion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                };
            }
        }
    }
}
