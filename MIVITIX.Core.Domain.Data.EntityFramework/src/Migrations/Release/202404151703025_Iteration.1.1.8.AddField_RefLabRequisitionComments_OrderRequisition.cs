namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddField_RefLabRequisitionComments_OrderRequisition : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.Orders", "RefLabRequisitionComments", c => c.String());
            AddColumn("dbo.Requisitions", "RefLabRequisitionComments", c => c.String());
        }
        
        public override void Down()
        {
            DropColumn("dbo.Requisitions", "RefLabRequisitionComments");
            DropColumn("dbo.Orders", "RefLabRequisitionComments");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202404151703025_Iteration.1.1.8.AddField_RefLabRequisitionComments_OrderRequisition"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_RefLabRequisitionComments_OrderRequisition));
    }
}
