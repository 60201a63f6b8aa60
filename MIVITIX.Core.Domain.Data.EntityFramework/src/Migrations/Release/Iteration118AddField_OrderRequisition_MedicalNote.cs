using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <inheritdoc />
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118AddField_OrderRequisition_MedicalNote : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_OrderRequisition_MedicalNote));

        string IMigrationMetadata.Id
        {
            get { return "202506261552091_Iteration.1.1.8.AddField_OrderRequisition_MedicalNote"; }
        }

        string IMigrationMetadata.Source
        {
            get { return null; }
        }

        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        /// <inheritdoc />
        public override void Up()
        {
            this.AddColumn("dbo.Orders", "MedicalNotes", c => c.String());
            this.AddColumn("dbo.Requisitions", "MedicalNotes", c => c.String());
        }

        /// <inheritdoc />
        public override void Down()
        {
            this.DropColumn("dbo.Requisitions", "MedicalNotes");
            this.DropColumn("dbo.Orders", "MedicalNotes");
        }
    }
}
