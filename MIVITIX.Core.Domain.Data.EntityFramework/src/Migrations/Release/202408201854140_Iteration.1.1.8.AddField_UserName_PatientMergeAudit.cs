/*
 * Adds two optional text columns to the PatientMergeAudits table on upgrade: UserName holds up to
 * 50 characters and UserEmployeeName up to 250. Down drops them in the reverse order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_UserName_PatientMergeAudit : DbMigration
    {
        public override void Up()
        {
            AddColumn("dbo.PatientMergeAudits", "UserName", c => c.String(maxLength: 50));
            AddColumn("dbo.PatientMergeAudits", "UserEmployeeName", c => c.String(maxLength: 250));
        }
        
        public override void Down()
        {
            DropColumn("dbo.PatientMergeAudits", "UserEmployeeName");
            DropColumn("dbo.PatientMergeAudits", "UserName");
        }
    }
}
