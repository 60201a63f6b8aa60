namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118Genesis : DbMigration, IMigrationMetadata
    {
        [Serializable]
        private sealed class wp
        {
            internal be<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> iqh(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                var id = c.Int(false, true);
                var firstKey = c.Int(false);
                var secondKey = c.Int(false);
                var thirdKey = c.Int(false);
                var flag = c.Boolean(false);
                var firstDate = c.DateTime();
                var secondDate = c.DateTime();
                var rowVersion = c.Binary(false, null, true, null, null, true, null, "rowversion", null);
                return new be<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(id, firstKey, secondKey, thirdKey, flag, firstDate, secondDate, rowVersion);
            }
            
            internal bf<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> iqi(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                var id = c.Int(false, true);
                var requiredCode = c.String(false, 25);
                var requiredText = c.String(false, 100);
                var optionalText = c.String(null, 100);
                var optionalCode = c.String(null, 25);
                var longText = c.String(null, 3000);
                var firstFlag = c.Boolean(false);
                var secondFlag = c.Boolean(false);
                var amount = c.Decimal(false, 18, 2);
                var thirdFlag = c.Boolean(false);
                var firstDate = c.DateTime();
                var secondDate = c.DateTime();
                var rowVersion = c.Binary(false, null, true, null, null, true, null, "rowversion", null);
                return new bf<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(id, requiredCode, requiredText, optionalText, optionalCode, longText, firstFlag, secondFlag, amount, thirdFlag, firstDate, secondDate, rowVersion);
            }
            
            internal bg<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> iqj(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                var id = c.Int(false, true);
                var requiredCode = c.String(false, 25);
                var requiredText = c.String(false, 100);
                var optionalText = c.String(null, 50);
                var optionalCode = c.String(null, 25);
                var longText = c.String(null, 3000);
                var flag = c.Boolean(false);
                var firstDate = c.DateTime();
                var secondDate = c.DateTime();
                var rowVersion = c.Binary(false, null, true, null, null, true, null, "rowversion", null);
                return new bg<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(id, requiredCode, requiredText, optionalText, optionalCode, longText, flag, firstDate, secondDate, rowVersion);
            }
            
            internal bg<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel> iqk(System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                var id = c.Int(false, true);
                var requiredCode = c.String(false, 25);
                var requiredText = c.String(false, 100);
                var optionalText = c.String(null, 50);
                var optionalCode = c.String(null, 25);
                var longText = c.String(null, 3000);
                var flag = c.Boolean(false);
                var firstDate = c.DateTime();
                var secondDate = c.DateTime();
                var rowVersion = c.Binary(false, null, true, null, null, true, null, "rowversion", null);
                return new bg<System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel, System.Data.Entity.Migrations.Model.ColumnModel>(id, requiredCode, requiredText, optionalText, optionalCode, longText, flag, firstDate, secondDate, rowVersion);
            }
        }
    }
}
