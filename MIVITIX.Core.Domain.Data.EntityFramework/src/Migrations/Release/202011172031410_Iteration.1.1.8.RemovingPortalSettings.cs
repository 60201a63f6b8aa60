namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118RemovingPortalSettings : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"INSERT INTO Settings (Type, Value, Active, CreatedDate, LastModifiedDate)
                VALUES ('WebPortalSetting', CAST('{""Logo"":null,""LogoName"":"""",""ShowMissingInfo"":' +
                (SELECT IIF(EXISTS(SELECT * FROM OnlineBillingSettings), (SELECT TOP 1 IIF(ShowMissingInfo = 1, 'true', 'false') FROM OnlineBillingSettings), 'true')) + ',""WebResults"":[' +
                (SELECT IIF(EXISTS(SELECT * FROM WebResultSettings), (SELECT STRING_AGG('{' + '""TestId"":' + CAST(TestId as varchar(10)) + ',""Order"":' + CAST([Order] as varchar(10)) + '}', ',')
                FROM WebResultSettings), '')) +']}' as VARBINARY(MAX)), 1, GETDATE(), GETDATE())");

            DropForeignKey("dbo.WebResultSettings", "TestId", "dbo.Tests");
            DropIndex("dbo.WebResultSettings", new[] { "TestId" });
            
            DropTable("dbo.WebResultSettings");
            DropTable("dbo.OnlineBillingSettings");
        }
        
        public override void Down()
        {
            CreateTable(
                "dbo.OnlineBillingSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        ShowMissingInfo = c.Boolean(nullable: false),
                        Active = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.WebResultSettings",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TestId = c.Int(nullable: false),
                        Order = c.Int(nullable: false),
                        Active = c.Boolean(nullable: false),
                        CreatedDate = c.DateTime(),
                        LastModifiedDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateIndex("dbo.WebResultSettings", "TestId");
            AddForeignKey("dbo.WebResultSettings", "TestId", "dbo.Tests", "Id", cascadeDelete: true);

            Sql(@"INSERT INTO OnlineBillingSettings (ShowMissingInfo, Active, CreatedDate, LastModifiedDate)
                SELECT JSON_VALUE(CONVERT(varchar(max), Value, 0), '$.ShowMissingInfo') as ShowMissingInfo, 1, GETDATE(), GETDATE() FROM Settings WHERE Type = 'WebPortalSetting'");
            Sql(@"INSERT INTO WebResultSettings (TestId, [Order], Active, CreatedDate, LastModifiedDate)
                SELECT TestId, [Order], 1, GETDATE(), GETDATE() FROM OPENJSON((SELECT CONVERT(varchar(max), Value, 0) 
                FROM Settings WHERE Type = 'WebPortalSetting'), '$.WebResults') WITH(TestId INT, [Order] INT)");
            Sql("DELETE FROM Settings WHERE Type = 'WebPortalSetting'");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202011172031410_Iteration.1.1.8.RemovingPortalSettings"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118RemovingPortalSettings));
    }
}
