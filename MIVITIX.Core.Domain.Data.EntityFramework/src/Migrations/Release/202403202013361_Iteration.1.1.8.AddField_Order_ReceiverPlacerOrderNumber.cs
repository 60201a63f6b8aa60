namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddField_Order_ReceiverPlacerOrderNumber : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.Orders", "ReceiverPlacerOrderNumber", c => c.String(maxLength: 50));
            AddColumn("dbo.Requisitions", "ReceiverPlacerOrderNumber", c => c.String(maxLength: 50));
        }
        
        public override void Down()
        {
            DropColumn("dbo.Requisitions", "ReceiverPlacerOrderNumber");
            DropColumn("dbo.Orders", "ReceiverPlacerOrderNumber");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202403202013361_Iteration.1.1.8.AddField_Order_ReceiverPlacerOrderNumber"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_Order_ReceiverPlacerOrderNumber));
    }
}
