/*
 * Declares the twelve column definitions of one table for the Iteration118Genesis Entity Framework
 * migration, returned as a nested tuple so that each column keeps its position.
 */
using System;
using System.Data.Entity.Migrations.Builders;
using System.Data.Entity.Migrations.Model;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    /// <inheritdoc />
    public sealed partial class Iteration118Genesis : System.Data.Entity.Migrations.DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        [System.Serializable]
        private sealed class TableColumns
        {
            /// <summary>
            /// Tuple takes at most seven items plus a rest slot, so the last five columns sit in
            /// the inner tuple and callers read them through Rest.Item1 to Rest.Item5.
            /// </summary>
            internal Tuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, Tuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>> BuildColumns(ColumnBuilder c)
            {
                // The last column is a fixed-length rowversion that the database sets itself and
                // that serves as the row's concurrency token.
                return new Tuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, Tuple<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>>(c.Int(nullable: false, identity: true), c.String(nullable: false, maxLength: 80), c.String(nullable: false, maxLength: 100), c.String(nullable: false, maxLength: 15), c.String(nullable: false, maxLength: 15), c.String(nullable: false, maxLength: 15), c.String(nullable: false, maxLength: 15), Tuple.Create(c.String(nullable: false, maxLength: 10), c.Boolean(nullable: false), c.DateTime(), c.DateTime(), c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion")));
            }
        }
    }
}
