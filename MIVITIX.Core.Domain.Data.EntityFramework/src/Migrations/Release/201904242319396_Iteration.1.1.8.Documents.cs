namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118Documents : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Documents));
        
        string IMigrationMetadata.Id
        {
            get { return "201904242319396_Iteration.1.1.8.Documents"; }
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
            CreateTable(
                "dbo.TransmissionFileMetadatas",
                c => new 
                    {
                        Id = c.Int(nullable: false, identity: true),
                        TransmissionId = c.Int(nullable: false),
                        AYear = c.Int(nullable: false),
                        BInclude = c.Boolean(nullable: false),
                        InsertDate = c.DateTime(),
                        UpdateDate = c.DateTime(),
                        Timestamp = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                        AlphanumericValue = c.String(),
                        AlphanumericName = c.String(),
                        Tag = c.String(nullable: false, maxLength: 128),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Transmissions", t => t.TransmissionId, cascadeDelete: true)
                .Index(t => t.TransmissionId);
            
            AddColumn("dbo.CallRules", "NormalAlphaResultValue", c => c.String(maxLength: 250));
            AddColumn("dbo.CallRules", "NormalAlphaFlag", c => c.Int(nullable: false));
            AddColumn("dbo.GeneralSettings", "ConcurrenceArea", c => c.Int(nullable: false));
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.TransmissionFileMetadatas", "TransmissionId", "dbo.Transmissions");
            DropIndex("dbo.TransmissionFileMetadatas", new[] { "TransmissionId" });
            DropColumn("dbo.GeneralSettings", "ConcurrenceArea");
            DropColumn("dbo.CallRules", "NormalAlphaFlag");
            DropColumn("dbo.CallRules", "NormalAlphaResultValue");
            DropTable("dbo.TransmissionFileMetadatas");
        }
    }
}
