/*
 * Adds a required integer Status column to two microbiology result link tables and sets it to 1
 * for rows under qualifying parent results; Down drops both columns.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddStatusToMicroResults : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.M2MOrganismMicrobiologyFinalResult", "Status", c => c.Int(nullable: false));
            AddColumn("dbo.M2MFindingMicrobiologyPreliminaryResult", "Status", c => c.Int(nullable: false));
            // Sets 1 only for organism rows whose parent final result shares its Id with an
            // M2MOrderTest row and meets Status = 16; other rows keep the column's initial value.
            Sql(@"UPDATE M2MOrganismMicrobiologyFinalResult SET Status = 1
                 WHERE M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId in (SELECT MFR.Id from MicrobiologyFinalResults MFR
                 INNER JOIN M2MOrderTest M2MOT on MFR.Id = M2MOT.Id
                 WHERE Status = 16)");
            // Same rule for finding rows under preliminary results.
            Sql(@"UPDATE M2MFindingMicrobiologyPreliminaryResult SET Status = 1
                WHERE M2MFindingMicrobiologyPreliminaryResult.MicrobiologyPreliminaryResultParentId in (SELECT MPR.Id from MicrobiologyPreliminaryResults MPR
                INNER JOIN M2MOrderTest M2MOT on MPR.Id = M2MOT.Id
                WHERE Status = 16)");
        }
        
        public override void Down()
        {
            DropColumn("dbo.M2MFindingMicrobiologyPreliminaryResult", "Status");
            DropColumn("dbo.M2MOrganismMicrobiologyFinalResult", "Status");
        }
    }
}
