namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118AddField_RequiredInfo_InsuredZipCodeExtra : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_RequiredInfo_InsuredZipCodeExtra));
        
        string IMigrationMetadata.Id
        {
            get { return "202406131819222_Iteration.1.1.8.AddField_RequiredInfo_InsuredZipCodeExtra"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up()
        {
            AddColumn("dbo.RequiredInfoes", "InsuredZipCodeExtra", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.RequiredInfoes", "InsuredZipCodeExtra");
        }
    }
}
