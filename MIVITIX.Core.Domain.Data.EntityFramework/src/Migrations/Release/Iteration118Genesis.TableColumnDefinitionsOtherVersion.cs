namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Builders;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        private sealed class TableColumnDefinitions
        {
            internal ColumnModel[] FirstTableColumns(ColumnBuilder c) => new[] { c.Int(nullable: false, identity: true), c.Int(nullable: false), c.Int(nullable: false), c.DateTime(nullable: false), c.Boolean(nullable: false), c.DateTime(), c.DateTime(), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion") };
            internal ColumnModel[] SecondTableColumns(ColumnBuilder c) => new[] { c.Int(nullable: false, identity: true), c.String(nullable: false, maxLength: 25), c.String(nullable: false, maxLength: 100), c.Boolean(nullable: false), c.DateTime(), c.DateTime(), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion") };
            internal ColumnModel[] ThirdTableColumns(ColumnBuilder c) => new[] { c.Int(nullable: false), c.Int(nullable: false), c.Boolean(nullable: false), c.DateTime(), c.DateTime(), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion"), c.Boolean(), c.Boolean(), c.Boolean(), c.Boolean(), c.Boolean(), c.Boolean(), c.String(), c.String(), c.String(), c.Int() };
            internal ColumnModel[] FourthTableColumns(ColumnBuilder c) => new[] { c.Int(nullable: false, identity: true), c.Int(nullable: false), c.Int(nullable: false), c.Int(nullable: false), c.String(), c.String(), c.Boolean(nullable: false), c.DateTime(), c.DateTime(), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion") };
            internal ColumnModel[] FifthTableColumns(ColumnBuilder c) => new[] { c.Int(nullable: false, identity: true), c.Int(), c.Int(), c.Int(), c.Int(), c.Int(), c.DateTime(nullable: false), c.Int(nullable: false), c.Int(nullable: false), c.Int(nullable: false), c.Boolean(nullable: false), c.DateTime(), c.DateTime(), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion") };
        }
    }
}
