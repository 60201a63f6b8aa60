namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118RemovedCalculatedColumnHasAlertsFromOrder : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118RemovedCalculatedColumnHasAlertsFromOrder));
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202106101341340_Iteration.1.1.8.RemovedCalculatedColumnHasAlertsFromOrder"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            Sql("ALTER TABLE Orders DROP COLUMN HasAlertResults");
            Sql("DROP FUNCTION dbo.Has_Alerts");
        }
        
        public override void Down()
        {
            Sql(@"CREATE FUNCTION [dbo].[Has_Alerts] (@OrderId int)
                RETURNS bit
                AS
                BEGIN

                DECLARE @hasAlert bit

                SET @hasAlert = (SELECT CASE WHEN (EXISTS(SELECT 1 FROM M2MOrderTest OT
                INNER JOIN Tests T ON OT.TestId = T.Id
                INNER JOIN TestRuns TR on OT.ValidRunId = TR.Id
                WHERE OT.OrderId = @OrderId and OT.Cancelled = 0 and OT.Released = 1 and
                      (TR.Flag LIKE '%CRITICAL%' or
                       ((T.Type = 64 or T.Type = 128) and TR.ToxicologyVerificationValue = 'ABNORMAL' and TR.SpecialResult = 'POSITIVE' and LOWER(TR.ReportAs) NOT LIKE '%presumptive%')))) 
	                   THEN 1 ELSE 0 END)

                RETURN @hasAlert
                END");
            Sql("ALTER TABLE [dbo].Orders ADD HasAlertResults AS [dbo].Has_Alerts (Id)");
        }
    }
}
