namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Data.Entity.Migrations.Model;
    using System.Data.Entity.Migrations.Utilities;
    
    public sealed partial class Iteration118BillingEntities : IMigrationMetadata
    {
        
        
        private sealed partial class xc
        {
            internal ok<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> jwq(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ok<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(c.Int(false, true, null, null, null, null, null), c.String(false, 25, null, null, null, null, null, null, null), c.String(false, 100, null, null, null, null, null, null, null), c.String(null, null, null, null, null, null, null, null, null), c.Int(false, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Boolean(false, null, null, null, null, null), c.DateTime(null, null, null, null, null, null, null), c.DateTime(null, null, null, null, null, null, null), c.Binary(false, null, true, null, null, true, null, "rowversion", null));
            }
            
            internal ol<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> jwr(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new ol<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(c.Int(false, true, null, null, null, null, null), c.String(false, 20, null, null, null, null, null, null, null), c.Int(false, false, null, null, null, null, null), c.String(false, 100, null, null, null, null, null, null, null), c.String(false, 50, null, null, null, null, null, null, null), c.Int(false, false, null, null, null, null, null), c.String(null, 2000, null, null, null, null, null, null, null), c.String(null, null, null, null, null, null, null, null, null), c.String(null, null, null, null, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Boolean(false, null, null, null, null, null), c.DateTime(null, null, null, null, null, null, null), c.DateTime(null, null, null, null, null, null, null), c.Binary(false, null, true, null, null, true, null, "rowversion", null));
            }
            
            internal om<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel> jws(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                return new om<ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel, ColumnModel>(c.Int(false, true, null, null, null, null, null), c.String(false, 25, null, null, null, null, null, null, null), c.String(false, 200, null, null, null, null, null, null, null), c.String(null, null, null, null, null, null, null, null, null), c.String(null, null, null, null, null, null, null, null, null), c.String(null, null, null, null, null, null, null, null, null), c.Int(false, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Int(null, false, null, null, null, null, null), c.Boolean(false, null, null, null, null, null), c.DateTime(null, null, null, null, null, null, null), c.DateTime(null, null, null, null, null, null, null), c.Binary(false, null, true, null, null, true, null, "rowversion", null));
            }
        }
    }
}
