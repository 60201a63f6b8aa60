namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        [System.Serializable]
        private sealed class ColumnDefinitions
        {
            internal Tuple<
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                Tuple<System.Data.Entity.Migrations.Model.ColumnModel>
            > DatedReferenceTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
                return Tuple.Create(
                    c.Int(nullable: false, identity: true),
                    c.Int(nullable: false),
                    c.Int(),
                    c.DateTime(),
                    c.Boolean(nullable: false),
                    c.DateTime(),
                    c.DateTime(),
                    c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                );
            }
            
            internal Tuple<
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                Tuple<
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel
                >
            > ReferenceTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
                return new Tuple<
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    Tuple<
                        System.Data.Entity.Migrations.Model.ColumnModel,
                        System.Data.Entity.Migrations.Model.ColumnModel
                    >
                >(
                    c.Int(nullable: false, identity: true),
                    c.Int(nullable: false),
                    c.Int(nullable: false),
                    c.Int(nullable: false),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.DateTime(),
                    Tuple.Create(
                        c.DateTime(),
                        c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                    )
                );
            }
            
            internal Tuple<
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                Tuple<
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel
                >
            > LookupTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
                return new Tuple<
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    Tuple<
                        System.Data.Entity.Migrations.Model.ColumnModel,
                        System.Data.Entity.Migrations.Model.ColumnModel
                    >
                >(
                    c.Int(nullable: false, identity: true),
                    c.String(nullable: false, maxLength: 25),
                    c.String(nullable: false, maxLength: 100),
                    c.String(maxLength: 500),
                    c.String(maxLength: 3000),
                    c.Boolean(nullable: false),
                    c.DateTime(),
                    Tuple.Create(
                        c.DateTime(),
                        c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                    )
                );
            }
            
            internal Tuple<
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                Tuple<
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel
                >
            > SecondReferenceTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
                return new Tuple<
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    System.Data.Entity.Migrations.Model.ColumnModel,
                    Tuple<
                        System.Data.Entity.Migrations.Model.ColumnModel,
                        System.Data.Entity.Migrations.Model.ColumnModel
                    >
                >(
                    c.Int(nullable: false, identity: true),
                    c.Int(nullable: false),
                    c.Int(nullable: false),
                    c.Int(nullable: false),
                    c.Boolean(nullable: false),
                    c.Boolean(nullable: false),
                    c.DateTime(),
                    Tuple.Create(
                        c.DateTime(),
                        c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                    )
                );
            }
            
            internal Tuple<
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel,
                System.Data.Entity.Migrations.Model.ColumnModel
            > SimpleReferenceTableColumns(System.Data.Entity.Migrations.Builders.ColumnBuilder c) {
                return Tuple.Create(
                    c.Int(nullable: false, identity: true),
                    c.Int(nullable: false),
                    c.Int(nullable: false),
                    c.Boolean(nullable: false),
                    c.DateTime(),
                    c.DateTime(),
                    c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")
                );
            }
        }
    }
}
