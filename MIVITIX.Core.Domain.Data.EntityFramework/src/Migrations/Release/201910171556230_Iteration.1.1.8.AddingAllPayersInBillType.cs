using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <summary>
    /// Add AllPayers column to BillingBillTypes table
    /// </summary>
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddingAllPayersInBillType : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddingAllPayersInBillType));

        string IMigrationMetadata.Id
        {
            get { return "201910171556230_Iteration.1.1.8.AddingAllPayersInBillType"; }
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
            AddColumn("dbo.BillingBillTypes", "AllPayers", c => c.Boolean(nullable: false));
        }
        
        public override void Down()
        {
            DropColumn("dbo.BillingBillTypes", "AllPayers");
        }
    }
}
