namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingTags : DbMigration, IMigrationMetadata {
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingTags));
        
        string IMigrationMetadata.Id {
            get { return "202005211807319_Iteration.1.1.8.AddingTags"; }
        }
        
        string IMigrationMetadata.Source {
            get { return null; }
        }
        
        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }
        
        public override void Up() {
            CreateTable(
                "dbo.Tags",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        Code = c.String(nullable: false, maxLength: 50),
                        TypeId = c.String(nullable: false),
                        Description = c.String(),
                        Active = c.Boolean(nullable: false),
                        DateCreated = c.DateTime(),
                        DateModified = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .Index(t => t.Code, unique: true);
            
            CreateTable(
                "dbo.TagOrders",
                c => new
                    {
                        Tag_Id = c.Int(nullable: false),
                        Order_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Tag_Id, t.Order_Id })
                .ForeignKey("dbo.Tags", t => t.Tag_Id, cascadeDelete: true)
                .ForeignKey("dbo.Orders", t => t.Order_Id, cascadeDelete: true)
                .Index(t => t.Tag_Id)
                .Index(t => t.Order_Id);
            
            CreateTable(
                "dbo.TagRequisitions",
                c => new
                    {
                        Tag_Id = c.Int(nullable: false),
                        Requisition_Id = c.Int(nullable: false),
                    })
                .PrimaryKey(t => new { t.Tag_Id, t.Requisition_Id })
                .ForeignKey("dbo.Tags", t => t.Tag_Id, cascadeDelete: true)
                .ForeignKey("dbo.Requisitions", t => t.Requisition_Id, cascadeDelete: true)
                .Index(t => t.Tag_Id)
                .Index(t => t.Requisition_Id);
        }
        
        public override void Down() {
            DropForeignKey("dbo.TagRequisitions", "Requisition_Id", "dbo.Requisitions");
            DropForeignKey("dbo.TagRequisitions", "Tag_Id", "dbo.Tags");
            DropForeignKey("dbo.TagOrders", "Order_Id", "dbo.Orders");
            DropForeignKey("dbo.TagOrders", "Tag_Id", "dbo.Tags");
            DropIndex("dbo.TagRequisitions", new[] { "Requisition_Id" });
            DropIndex("dbo.TagRequisitions", new[] { "Tag_Id" });
            DropIndex("dbo.TagOrders", new[] { "Order_Id" });
            DropIndex("dbo.TagOrders", new[] { "Tag_Id" });
            DropIndex("dbo.Tags", new[] { "Code" });
            DropTable("dbo.TagRequisitions");
            DropTable("dbo.TagOrders");
            DropTable("dbo.Tags");
        }
    }
}
