namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    
    [System.CodeDom.Compiler.GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingField_Order_ClaimCase : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            this.AddColumn("dbo.Orders", "ClaimCase", c => c.String(maxLength: 25));
        }
        
        public override void Down()
        {
            this.DropColumn("dbo.Orders", "ClaimCase");
        }
        private readonly System.Resources.ResourceManager Resources = new System.Resources.ResourceManager(typeof(Iteration118AddingField_Order_ClaimCase));

        string IMigrationMetadata.Id
        {
            get { return "202301181731496_Iteration.1.1.8.AddingField_Order_ClaimCase"; }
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
