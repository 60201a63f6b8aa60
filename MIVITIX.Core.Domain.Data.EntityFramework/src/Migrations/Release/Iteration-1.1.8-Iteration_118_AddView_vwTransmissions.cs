namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddView_vwTransmissions : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            this.Sql("CREATE OR ALTER   VIEW [dbo].[vwTransmissions]\r\n                    as\r\n                    SELECT        Transmissions.Id,\r\n                                  TransmissionTargets.Destination_Id as DestinationId,\r\n\t\t\t                      Destinations.Type as DestinationType,\r\n                                IIF(TransmissionTargets.DestinationValue is null Or TransmissionTargets.DestinationValue = '',\r\n\t\t\t\t\t\t\t\tCASE Destinations.Type when 0 tHEN Destinations.Email when 1 then  Destinations.Fax else '' END,TransmissionTargets.DestinationValue)\r\n\t\t\t\t\t\t\t\tas DestinationValue, \r\n\r\n\t\t\t                    Transmissions.Scope, \r\n                                Transmissions.CreationDate,\r\n\t\t\t                    Transmissions.LastSendAttemptDate,\r\n\t\t\t                    Transmissions.Pages,\r\n\t\t\t                    Transmissions.Status, \r\n\t\t\t                    Transmissions.ExtendedStatus, \r\n\t\t\t                    Transmissions.RetryCount,\r\n\t\t\t                    Transmissions.Active,\r\n\t\t\t\t\t\t\t\tTransmissions.CreatedDate,\r\n\t\t\t\t\t\t\t\tTransmissions.LastModifiedDate,\r\n\t\t\t\t\t\t\t\tTransmissions.RowVersion,\r\n\t\t\t\t\t\t\t\tTransmissions.Type as TransmissionType,\r\n\t\t\t\t\t\t\t\tTransmItems.Type AS TransmissionItemType\r\n                    FROM            Destinations \r\n\t\t\t\t\t                RIGHT OUTER JOIN\r\n                                             TransmissionTargets ON Destinations.Id = TransmissionTargets.Destination_Id RIGHT OUTER JOIN\r\n                                             Transmissions ON TransmissionTargets.Id = Transmissions.Target_Id\r\n\t\t\t\t\t\t            LEFT JOIN (SELECT   TransmissionReports.Id, TransmissionItems.Type\r\n\t\t\t\t\t\t\t\t\t\t\tFROM  TransmissionReports INNER JOIN TransmissionItems ON TransmissionReports.Items_Id = TransmissionItems.Id\r\n\t\t\t\t\t\t\t\t\t\t\tgroup by TransmissionReports.Id, TransmissionItems.Type) as TransmItems on Transmissions.Id = TransmItems.Id");
        }
        public override void Down()
        {
            this.Sql("DROP view [dbo].[vwTransmissions]");
        }
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddView_vwTransmissions));

        string IMigrationMetadata.Id
        {
            get { return "202301031537082_Iteration.1.1.8.AddView_vwTransmissions"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
