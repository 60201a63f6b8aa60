namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118CommentsRemoveLimits : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AlterColumn("dbo.BpgOrganizers", "ArchiveComments", c => c.String());
            AlterColumn("dbo.BpgOrganizerBankAccounts", "Comments", c => c.String());
            AlterColumn("dbo.BpgOrganizers", "Comments", c => c.String());
            AlterColumn("dbo.BpgBookingPayerPartitions", "Comments", c => c.String());
            AlterColumn("dbo.BpgBookings", "Comments", c => c.String());
            AlterColumn("dbo.BpgAccommodationPrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgAttachments", "Comments", c => c.String());
            AlterColumn("dbo.BpgCarPrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgEntityItemPrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgEntityPriceAdditionals", "Comments", c => c.String());
            AlterColumn("dbo.BpgEntityPrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgEvents", "Comments", c => c.String());
            AlterColumn("dbo.BpgEventSessions", "Comments", c => c.String());
            AlterColumn("dbo.BpgServicePrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgTourPrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgTourSessionPrices", "Comments", c => c.String());
            AlterColumn("dbo.BpgTourSessions", "Comments", c => c.String());
            AlterColumn("dbo.BpgVisitorPrices", "Comments", c => c.String());
        }
        
        public override void Down()
        {
            AlterColumn("dbo.BpgVisitorPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgTourSessionPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgTourPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgServicePrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgEntityPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgEntityPriceAdditionals", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgEntityItemPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgTourSessions", "Comments", c => c.String(maxLength: 250));
            AlterColumn("dbo.BpgEventSessions", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgEvents", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgCarPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgAccommodationPrices", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgBookingPayerPartitions", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgOrganizers", "ArchiveComments", c => c.String(maxLength: 250));
            AlterColumn("dbo.BpgAttachments", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgOrganizerBankAccounts", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgBookings", "Comments", c => c.String(maxLength: 3000));
            AlterColumn("dbo.BpgOrganizers", "Comments", c => c.String(maxLength: 3000));
        }
    }
}
