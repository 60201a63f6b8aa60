namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Resources;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118FeatureSpecimenStorage : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {       
        #region Designer properties and methods
        
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118FeatureSpecimenStorage)); 

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id 
        { 
            get 
            { 
                return "202405292022064_Iteration.1.1.8.FeatureSpecimenStorage"; 
            } 
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source 
        { 
            get
            {
                return null;
            }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target 
        { 
            get 
            {
                return Resources.GetString("Target");
            }
        }
        
        #endregion
        
        /// <inheritdoc />
        public override void Up()
        {
            CreateTable(
                "dbo.SpecimenLocations",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        KeyValue = c.String(),
                        Value = c.String(),
                        Description = c.String(),
                        IsDeleted = c.Boolean(nullable: false),
                        Activated = c.DateTime(),
                        Expired = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id);
            
            CreateTable(
                "dbo.Racks",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        KeyValue = c.String(),
                        Value = c.String(),
                        Description = c.String(),
                        NoOfRows = c.Int(nullable: false),
                        NoOfCols = c.Int(nullable: false),
                        LocationId = c.Int(),
                        SortAxis = c.Int(nullable: false),
                        IsDeleted = c.Boolean(nullable: false),
                        Activated = c.DateTime(),
                        Expired = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.SpecimenLocations", t => t.LocationId)
                .Index(t => t.LocationId);
            
            CreateTable(
                "dbo.M2MSpecimenRackOrders",
                c => new
                    {
                        Id = c.Int(nullable: false, identity: true),
                        B2BOrderId = c.Int(nullable: false),
                        OrderId = c.Int(),
                        OrderKey = c.String(),
                        RackId = c.Int(nullable: false),
                        RackKey = c.String(),
                        Row = c.Int(nullable: false),
                        Col = c.Int(nullable: false),
                        Timestamp = c.DateTime(),
                        IsTransferred = c.Boolean(nullable: false),
                        Activated = c.DateTime(),
                        Expired = c.DateTime(),
                        RowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.Id)
                .ForeignKey("dbo.Orders", t => t.OrderId)
                .ForeignKey("dbo.Racks", t => t.RackId, cascadeDelete: true)
                .Index(t => t.RackId)
                .Index(t => t.OrderId);
            
        }
        
        /// <inheritdoc />
        public override void Down()
        {
            DropForeignKey("dbo.M2MSpecimenRackOrders", "RackId", "dbo.Racks");
            DropForeignKey("dbo.M2MSpecimenRackOrders", "OrderId", "dbo.Orders");
            DropForeignKey("dbo.Racks", "LocationId", "dbo.SpecimenLocations");
            DropIndex("dbo.M2MSpecimenRackOrders", new[] { "OrderId" });
            DropIndex("dbo.M2MSpecimenRackOrders", new[] { "RackId" });
            DropIndex("dbo.Racks", new[] { "LocationId" });
            DropTable("dbo.M2MSpecimenRackOrders");
            DropTable("dbo.Racks");
            DropTable("dbo.SpecimenLocations");
        }
    }
}
