/*
 * Creates the JobContainers table when the migration is applied and drops it on rollback. Entity
 * Framework calls Up or Down by direction, and the designer half of this partial class supplies
 * the migration Id and target model.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118BackgroundService_JobContainer : DbMigration
    {
        public override void Up()
        {
            // Identifier is capped at 128 characters so SQL Server can index it. RowVersion is a
            // rowversion column that the server rewrites on every update, giving Entity Framework
            // an optimistic concurrency token.
            CreateTable(
                "dbo.JobContainers",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Identifier = c.String(maxLength: 128),
                        JobId = c.String(maxLength: 128),
                        RetryCount = c.Int(nullable: false),
                        MethodName = c.String(),
                        Assembly = c.Binary(),
                        FireDate = c.DateTime(nullable: false),
                        StartDate = c.DateTime(nullable: false),
                        EndDate = c.String(),
                        Status = c.String(),
                        Succeeded = c.Boolean(nullable: false),
                        InsertDate = c.DateTime(),
                        UpdateDate = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Identifier);
            
        }
        
        public override void Down()
        {
            // Down undoes Up in reverse order, removing the Identifier index before the table that
            // holds it.
            DropIndex("dbo.JobContainers", new[] { "Identifier" });
            DropTable("dbo.JobContainers");
        }
    }
}
