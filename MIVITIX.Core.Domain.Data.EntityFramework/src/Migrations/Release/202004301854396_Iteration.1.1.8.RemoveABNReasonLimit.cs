/*
 * Widens dbo.Tests.AbnReason from a 500-character string to an unlimited one (nvarchar(max) on SQL
 * Server), and Down narrows it back.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118RemoveABNReasonLimit : DbMigration
    {
        public override void Up()
        {
            AlterColumn("dbo.Tests", "AbnReason", c => c.String());
        }
        
        public override void Down()
        {
            // Narrowing fails on SQL Server while any stored AbnReason is longer than 500
            // characters.
            AlterColumn("dbo.Tests", "AbnReason", c => c.String(maxLength: 500));
        }
    }
}
