namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{

    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;

    public sealed partial class Iteration118BillingEntities : DbMigration, IMigrationMetadata
    {
        private sealed partial class xc
        {
            internal oi<global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel> jwo(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                var id = c.Int(nullable: false, identity: true);
                var firstRequiredText = c.String(nullable: false, maxLength: 50);
                var secondRequiredText = c.String(nullable: false, maxLength: 50);
                var longRequiredText = c.String(nullable: false, maxLength: 100);
                var thirdRequiredText = c.String(nullable: false, maxLength: 50);
                var longText = c.String(maxLength: 3000);
                var mediumText = c.String(maxLength: 250);
                var firstNumber = c.Int();
                var secondNumber = c.Int();
                var thirdNumber = c.Int();
                var fourthNumber = c.Int();
                var shortCode = c.String(maxLength: 4);
                var firstCode = c.String(maxLength: 10);
                var secondCode = c.String(maxLength: 10);
                var thirdCode = c.String(maxLength: 10);
                var firstText = c.String(maxLength: 50);
                var secondText = c.String(maxLength: 50);
                var firstFlag = c.Boolean(nullable: false);
                var secondFlag = c.Boolean(nullable: false);
                var unlimitedText = c.String();
                var fifthNumber = c.Int();
                var thirdFlag = c.Boolean(nullable: false);
                var firstDate = c.DateTime();
                var secondDate = c.DateTime();
                var rowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion");
                return new oi<global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel>(
                id,
                firstRequiredText,
                secondRequiredText,
                longRequiredText,
                thirdRequiredText,
                longText,
                mediumText,
                firstNumber,
                secondNumber,
                thirdNumber,
                fourthNumber,
                shortCode,
                firstCode,
                secondCode,
                thirdCode,
                firstText,
                secondText,
                firstFlag,
                secondFlag,
                unlimitedText,
                fifthNumber,
                thirdFlag,
                firstDate,
                secondDate,
                rowVersion);
            }

            internal oj<global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel> jwp(global::System.Data.Entity.Migrations.Builders.ColumnBuilder c)
            {
                var id = c.Int(nullable: false, identity: true);
                var firstFlag = c.Boolean(nullable: false);
                var secondFlag = c.Boolean(nullable: false);
                var thirdFlag = c.Boolean(nullable: false);
                var fourthFlag = c.Boolean(nullable: false);
                var fifthFlag = c.Boolean(nullable: false);
                var sixthFlag = c.Boolean(nullable: false);
                var seventhFlag = c.Boolean(nullable: false);
                var eighthFlag = c.Boolean(nullable: false);
                var ninthFlag = c.Boolean(nullable: false);
                var tenthFlag = c.Boolean(nullable: false);
                var eleventhFlag = c.Boolean(nullable: false);
                var twelfthFlag = c.Boolean(nullable: false);
                var thirteenthFlag = c.Boolean(nullable: false);
                var fourteenthFlag = c.Boolean(nullable: false);
                var fifteenthFlag = c.Boolean(nullable: false);
                var sixteenthFlag = c.Boolean(nullable: false);
                var seventeenthFlag = c.Boolean(nullable: false);
                var eighteenthFlag = c.Boolean(nullable: false);
                var nineteenthFlag = c.Boolean(nullable: false);
                var number = c.Int(nullable: false);
                var twentiethFlag = c.Boolean(nullable: false);
                var firstDate = c.DateTime();
                var secondDate = c.DateTime();
                var rowVersion = c.Binary(nullable: false, fixedLength: true, timestamp: true, storeType: "rowversion");
                return new oj<global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel, global::System.Data.Entity.Migrations.Model.ColumnModel> (
                id,
                firstFlag,
                secondFlag,
                thirdFlag,
                fourthFlag,
                fifthFlag,
                sixthFlag,
                seventhFlag,
                eighthFlag,
                ninthFlag,
                tenthFlag,
                eleventhFlag,
                twelfthFlag,
                thirteenthFlag,
                fourteenthFlag,
                fifteenthFlag,
                sixteenthFlag,
                seventeenthFlag,
                eighteenthFlag,
                nineteenthFlag,
                number,
                twentiethFlag,
                firstDate,
                secondDate,
                rowVersion);
            }
        }
    }
}
