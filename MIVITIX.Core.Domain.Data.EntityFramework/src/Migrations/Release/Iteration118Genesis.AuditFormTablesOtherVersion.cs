namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            CreateTable(
                "dbo.AuditCategory",
                c => new
                    {
                        EntityIdBase = c.Int(nullable: false, identity: true),
                        Name = c.String(nullable: false, maxLength: 3000),
                        _Archived = c.DateTime(),
                        AuditCategoryId = c.Int(),
                        Description = c.String(),
                        Active = c.Boolean(nullable: false),
                        _DateCreated = c.DateTime(nullable: false),
                        _DateUpdated = c.DateTime(nullable: false),
                        _LastUpdated = c.Binary(nullable: false, maxLength: 100, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.EntityIdBase, clustered: false)
                .ForeignKey("dbo.AuditCategory", t => t.AuditCategoryId)
                .Index(t => t.AuditCategoryId);
            
            CreateTable(
                "dbo.AuditFormHeader",
                c => new
                    {
                        EntityIdBase = c.Int(nullable: false, identity: true),
                        AuditName = c.String(),
                        StoreId = c.Int(nullable: false),
                        AreaId = c.Int(nullable: false),
                        AuditTypeId = c.Int(nullable: false),
                        UserId = c.Int(nullable: false),
                        DateTimeCaptured = c.DateTime(nullable: false),
                        OverallScore = c.Int(nullable: false),
                        SubmitBeforeComplete = c.Boolean(nullable: false),
                        PotentialScore = c.Int(nullable: false),
                        ActualScore = c.Int(nullable: false),
                        ActualGoodStocks = c.Decimal(nullable: false, precision: 18, scale: 2),
                        ActualBadStocks = c.Decimal(nullable: false, precision: 18, scale: 2),
                        AverageAge = c.Int(nullable: false),
                        MonthOnMonthImprovement = c.Int(nullable: false),
                        Week1Range = c.String(),
                        Week2Range = c.String(),
                        Week3Range = c.String(),
                        Week4Range = c.String(),
                        Week5Range = c.String(),
                        Week6Range = c.String(),
                        MenId = c.Int(nullable: false),
                        TshirtsId = c.Int(nullable: false),
                        TrouserId = c.Int(nullable: false),
                        ShoesId = c.Int(nullable: false),
                        SportswearId = c.Int(nullable: false),
                        BeddingId = c.Int(nullable: false),
                        WomenLine1_1Id = c.Int(nullable: false),
                        WomenLine1_2Id = c.Int(nullable: false),
                        WomenLine1_3Id = c.Int(nullable: false),
                        WomenLine1_4Id = c.Int(nullable: false),
                        WomenLine1_5Id = c.Int(nullable: false),
                        WomenLine1_6Id = c.Int(nullable: false),
                        WomenLine2_1Id = c.Int(nullable: false),
                        WomenLine2_2Id = c.Int(nullable: false),
                        WomenLine2_3Id = c.Int(nullable: false),
                        WomenLine2_4Id = c.Int(nullable: false),
                        WomenLine2_5Id = c.Int(nullable: false),
                        WomenLine2_6Id = c.Int(nullable: false),
                        BoyId = c.Int(nullable: false),
                        GirlId = c.Int(nullable: false),
                        Punctuality = c.Boolean(nullable: false),
                        UWonderful = c.Boolean(nullable: false),
                        UTreatCustomers = c.Boolean(nullable: false),
                        UWorkTogether = c.Boolean(nullable: false),
                        UShareFeedback = c.Boolean(nullable: false),
                        UAccessible = c.Boolean(nullable: false),
                        UWorkIndependently = c.Boolean(nullable: false),
                        UUpkeepCleanliness = c.Boolean(nullable: false),
                        UFollowSafty = c.Boolean(nullable: false),
                        USolveProblems = c.Boolean(nullable: false),
                        UCompliesWithProcedures = c.Boolean(nullable: false),
                        UCommitedToStoreGoals = c.Boolean(nullable: false),
                        UUpToDate = c.Boolean(nullable: false),
                        UTrainingLibray = c.Boolean(nullable: false),
                        UBehindTheBusinessEverydayAndWithout = c.Boolean(nullable: false),
                        UEmpoweredToMakeDecisions = c.Boolean(nullable: false),
                        DateCreated = c.DateTime(nullable: false),
                        DateUpdated = c.DateTime(nullable: false),
                        _LastUpdated = c.Binary(nullable: false, maxLength: 100, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.EntityIdBase, clustered: false);
            
            CreateTable(
                "dbo.AuditFormItems",
                c => new
                    {
                        EntityIdBase = c.Int(nullable: false, identity: true),
                        Score = c.Int(nullable: false),
                        StoreReport = c.String(),
                        ActionItems = c.String(),
                        AuditCategoryId = c.Int(nullable: false),
                        AuditFormHeaderId = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false),
                        DateUpdated = c.DateTime(nullable: false),
                        _LastUpdated = c.Binary(nullable: false, maxLength: 100, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.EntityIdBase, clustered: false)
                .ForeignKey("dbo.AuditCategory", t => t.AuditCategoryId, cascadeDelete: true)
                .ForeignKey("dbo.AuditFormHeader", t => t.AuditFormHeaderId, cascadeDelete: true)
                .Index(t => t.AuditCategoryId)
                .Index(t => t.AuditFormHeaderId);
            
            CreateTable(
                "dbo.AuditQuestion",
                c => new
                    {
                        EntityIdBase = c.Int(nullable: false, identity: true),
                        QuestionText = c.String(nullable: false, maxLength: 3000),
                        _Archived = c.DateTime(),
                        Rating = c.Int(nullable: false),
                        PhotoRequired = c.Boolean(nullable: false),
                        NotesRequired = c.Boolean(nullable: false),
                        AuditCategoryId = c.Int(nullable: false),
                        DateCreated = c.DateTime(nullable: false),
                        DateUpdated = c.DateTime(nullable: false),
                        _LastUpdated = c.Binary(maxLength: 100, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.EntityIdBase, clustered: false);
            
            CreateTable(
                "dbo.AuditType",
                c => new
                    {
                        EntityIdBase = c.Int(nullable: false, identity: true),
                        AuditTypeId = c.Int(nullable: false),
                        Name = c.String(nullable: false, maxLength: 3000),
                        _Archived = c.DateTime(),
                        _DateCreated = c.DateTime(nullable: false),
                        _DateUpdated = c.DateTime(nullable: false),
                        _LastUpdated = c.Binary(nullable: false, maxLength: 100, fixedLength: true, timestamp: true, storeType: "rowversion"),
                    })
                .PrimaryKey(t => t.EntityIdBase, clustered: false);
            
        }
        
        public override void Down()
        {
            DropForeignKey("dbo.AuditFormItems", "AuditFormHeaderId", "dbo.AuditFormHeader");
            DropForeignKey("dbo.AuditFormItems", "AuditCategoryId", "dbo.AuditCategory");
            DropForeignKey("dbo.AuditCategory", "AuditCategoryId", "dbo.AuditCategory");
            DropIndex("dbo.AuditFormItems", new[] { "AuditFormHeaderId" });
            DropIndex("dbo.AuditFormItems", new[] { "AuditCategoryId" });
            DropIndex("dbo.AuditCategory", new[] { "AuditCategoryId" });
            DropTable("dbo.AuditType");
            DropTable("dbo.AuditQuestion");
            DropTable("dbo.AuditFormItems");
            DropTable("dbo.AuditFormHeader");
            DropTable("dbo.AuditCategory");
        }
    }
}
