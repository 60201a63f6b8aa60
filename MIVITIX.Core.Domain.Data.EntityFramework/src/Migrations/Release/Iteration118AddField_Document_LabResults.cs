using System;
using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <inheritdoc />
    [GeneratedCode("EntityFramework.Migrations", "6.4.4")]
    public sealed class Iteration118AddField_Document_LabResults : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddField_Document_LabResults));

        string IMigrationMetadata.Id
        {
            get { return "202507031903341_Iteration.1.1.8.AddField_Document_LabResults"; }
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
            this.AddColumn("dbo.Documents", "LabResults", c => c.Boolean(false));
        }

        /// <inheritdoc />
        public override void Down()
        {
            this.DropColumn("dbo.Documents", "LabResults");
        }
    }
}
