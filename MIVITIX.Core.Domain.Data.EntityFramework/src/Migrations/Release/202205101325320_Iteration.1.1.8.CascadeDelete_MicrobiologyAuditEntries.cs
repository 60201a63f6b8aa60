/*
 * Makes three audit-entry foreign keys required and cascading. Up first repairs data with raw SQL.
 * Each MicrobiologyResultAuditEntries row missing M2MOrderTestId takes a value from the final or
 * preliminary audit row that shares its Id, and rows still missing one are deleted. After that,
 * the three foreign keys and their indexes are dropped, the columns are made non-nullable, and the
 * indexes and keys are rebuilt with cascadeDelete. Down undoes the schema steps in mirror order
 * but not the data changes.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118CascadeDelete_MicrobiologyAuditEntries : DbMigration
    {
        public override void Up()
        {
            // The final-result update runs first, so when both a final and a preliminary audit row
            // share an entry's Id, the final value wins; the second update's IS NULL filter skips
            // rows already filled. Example: entry 7 with a NULL M2MOrderTestId, and a final row
            // with Id 7 whose MicrobiologyFinalResultId is 42, gets 42. Rows that match neither
            // table stay NULL and are deleted, which lets the later AlterColumn to nullable: false
            // succeed on this column.
            Sql(@"UPDATE MicrobiologyResultAuditEntries 
                SET MicrobiologyResultAuditEntries.M2MOrderTestId = MicrobiologyFinalResultAuditEntries.MicrobiologyFinalResultId 
                FROM
	                MicrobiologyFinalResultAuditEntries
	                JOIN MicrobiologyResultAuditEntries ON MicrobiologyFinalResultAuditEntries.Id = MicrobiologyResultAuditEntries.Id 
                WHERE
	                MicrobiologyResultAuditEntries.M2MOrderTestId IS NULL

                UPDATE MicrobiologyResultAuditEntries 
                SET MicrobiologyResultAuditEntries.M2MOrderTestId = MicrobiologyPreliminaryResultAuditEntries.MicrobiologyPreliminaryResultId 
                FROM
	                MicrobiologyPreliminaryResultAuditEntries
	                JOIN MicrobiologyResultAuditEntries ON MicrobiologyPreliminaryResultAuditEntries.Id = MicrobiologyResultAuditEntries.Id 
                WHERE
	                MicrobiologyResultAuditEntries.M2MOrderTestId IS NULL

                DELETE 
                FROM
	                MicrobiologyResultAuditEntries 
                WHERE
	                MicrobiologyResultAuditEntries.M2MOrderTestId IS NULL");
            // SQL Server refuses to alter a column that an index or foreign key depends on, so all
            // three keys and then their indexes are removed before the AlterColumn calls.
            DropForeignKey("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", "dbo.M2MOrderTest");
            DropForeignKey("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", "dbo.MicrobiologyFinalResults");
            DropForeignKey("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", "dbo.MicrobiologyPreliminaryResults");
            DropIndex("dbo.MicrobiologyResultAuditEntries", new[] { "M2MOrderTestId" });
            DropIndex("dbo.MicrobiologyFinalResultAuditEntries", new[] { "MicrobiologyFinalResultId" });
            DropIndex("dbo.MicrobiologyPreliminaryResultAuditEntries", new[] { "MicrobiologyPreliminaryResultId" });
            // The SQL above leaves no NULL in M2MOrderTestId. The two subtype columns get no such
            // cleanup here, so they must already hold no NULLs for their AlterColumn to succeed.
            AlterColumn("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", c => c.Int(nullable: false));
            AlterColumn("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", c => c.Int(nullable: false));
            AlterColumn("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", c => c.Int(nullable: false));
            // The indexes are rebuilt before the foreign keys, which restores the objects removed
            // above, this time on non-nullable columns.
            CreateIndex("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId");
            CreateIndex("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId");
            CreateIndex("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId");
            // With cascadeDelete: true, deleting an M2MOrderTest, final result or preliminary
            // result row also deletes the audit entries that point to it.
            AddForeignKey("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", "dbo.M2MOrderTest", "Id", cascadeDelete: true);
            AddForeignKey("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", "dbo.MicrobiologyFinalResults", "Id", cascadeDelete: true);
            AddForeignKey("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", "dbo.MicrobiologyPreliminaryResults", "Id", cascadeDelete: true);
        }
        
        /// <summary>
        /// Entries that Up deleted or backfilled stay as they are; only the schema goes back to
        /// nullable columns and non-cascading keys.
        /// </summary>
        public override void Down()
        {
            DropForeignKey("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", "dbo.MicrobiologyPreliminaryResults");
            DropForeignKey("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", "dbo.MicrobiologyFinalResults");
            DropForeignKey("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", "dbo.M2MOrderTest");
            DropIndex("dbo.MicrobiologyPreliminaryResultAuditEntries", new[] { "MicrobiologyPreliminaryResultId" });
            DropIndex("dbo.MicrobiologyFinalResultAuditEntries", new[] { "MicrobiologyFinalResultId" });
            DropIndex("dbo.MicrobiologyResultAuditEntries", new[] { "M2MOrderTestId" });
            // The columns become nullable int again, which requires the keys and indexes to be
            // dropped first, for the same reason as in Up.
            AlterColumn("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", c => c.Int());
            AlterColumn("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", c => c.Int());
            AlterColumn("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", c => c.Int());
            CreateIndex("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId");
            CreateIndex("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId");
            CreateIndex("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId");
            // These keys omit cascadeDelete, so deleting a parent row that still has audit entries
            // is rejected instead of removing those entries.
            AddForeignKey("dbo.MicrobiologyPreliminaryResultAuditEntries", "MicrobiologyPreliminaryResultId", "dbo.MicrobiologyPreliminaryResults", "Id");
            AddForeignKey("dbo.MicrobiologyFinalResultAuditEntries", "MicrobiologyFinalResultId", "dbo.MicrobiologyFinalResults", "Id");
            AddForeignKey("dbo.MicrobiologyResultAuditEntries", "M2MOrderTestId", "dbo.M2MOrderTest", "Id");
        }
    }
}
