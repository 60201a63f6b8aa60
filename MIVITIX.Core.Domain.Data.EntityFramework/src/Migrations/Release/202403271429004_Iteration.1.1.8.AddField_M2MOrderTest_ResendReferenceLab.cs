namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddField_M2MOrderTest_ResendReferenceLab : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            AddColumn("dbo.M2MOrderTest", "ResultsSentFromReferenceLabDate", c => c.DateTime());
            AddColumn("dbo.M2MOrderTest", "ReferenceLabResultStatus", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.M2MOrderTest", "ReferenceLabResultStatus");
            DropColumn("dbo.M2MOrderTest", "ResultsSentFromReferenceLabDate");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202403271429004_Iteration.1.1.8.AddField_M2MOrderTest_ResendReferenceLab"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_M2MOrderTest_ResendReferenceLab));
    }
}
