using System.CodeDom.Compiler;
using System.Data.Entity.Migrations;
using System.Data.Entity.Migrations.Infrastructure;
using System.Resources;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed partial class Iteration118BillingEntities : DbMigration, IMigrationMetadata {

        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118BillingEntities));

        string IMigrationMetadata.Id {
            get { return "201908282250028_Iteration.1.1.8.BillingEntities"; }
        }

        string IMigrationMetadata.Source {
            get { return null; }
        }

        string IMigrationMetadata.Target {
            get { return Resources.GetString("Target"); }
        }

        public override void Down() {
            DropForeignKey("dbo.M2MBillingCptCodeOrganism", "OrganismId", "dbo.Organism");
            DropForeignKey("dbo.M2MBillingCptCodeOrganism", "BillingCptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.BillingSensitivities", "CptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MBillingDiagnosisLifeStage", "LifeStageId", "dbo.BillingLifeStages");
            DropForeignKey("dbo.M2MBillingDiagnosisLifeStage", "DiagnosisId", "dbo.BillingDiagnosis");
            DropForeignKey("dbo.M2MBillingBillTypeTravelFee", "TravelFeeId", "dbo.BillingTravelFees");
            DropForeignKey("dbo.M2MBillingBillTypeTravelFee", "BillTypeId", "dbo.BillingBillTypes");
            DropForeignKey("dbo.BillingTravelFees", "BillingCptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.BillingBillTypes", "RequiredInfoId", "dbo.RequiredInfoes");
            DropForeignKey("dbo.M2MBillingBillTypePayer", "PayerId", "dbo.BillingPayers");
            DropForeignKey("dbo.M2MBillingBillTypePayer", "BillTypeId", "dbo.BillingBillTypes");
            DropForeignKey("dbo.BillingPayers", "ZipCodeId", "dbo.ZipCodes");
            DropForeignKey("dbo.BillingPayers", "StateId", "dbo.States");
            DropForeignKey("dbo.BillingPayers", "RequiredInfoId", "dbo.RequiredInfoes");
            DropForeignKey("dbo.BillingPayers", "CountryId", "dbo.Countries");
            DropForeignKey("dbo.BillingPayers", "CityId", "dbo.Cities");
            DropForeignKey("dbo.BillingBillTypes", "ClearingHouseId", "dbo.BillingClearingHouses");
            DropForeignKey("dbo.M2MBillingAditionalFeeCptCode", "BillingCptCodeId", "dbo.BillingCptCodes");
            DropForeignKey("dbo.M2MBillingAditionalFeeCptCode", "BillingAditionalFeeId", "dbo.BillingAditionalFees");
            DropIndex("dbo.M2MBillingDiagnosisLifeStage", new[] {"LifeStageId"});
            DropIndex("dbo.M2MBillingDiagnosisLifeStage", new[] {"DiagnosisId"});
            DropIndex("dbo.M2MBillingBillTypeTravelFee", new[] {"TravelFeeId"});
            DropIndex("dbo.M2MBillingBillTypeTravelFee", new[] {"BillTypeId"});
            DropIndex("dbo.M2MBillingBillTypePayer", new[] {"PayerId"});
            DropIndex("dbo.M2MBillingBillTypePayer", new[] {"BillTypeId"});
            DropIndex("dbo.M2MBillingCptCodeOrganism", new[] {"BillingCptCodeId"});
            DropIndex("dbo.M2MBillingCptCodeOrganism", new[] {"OrganismId"});
            DropIndex("dbo.BillingSensitivities", new[] {"CptCodeId"});
            DropIndex("dbo.BillingSensitivities", new[] {"Code"});
            DropIndex("dbo.BillingRemarkCodes", new[] {"Code"});
            DropIndex("dbo.BillingModifiers", new[] {"Code"});
            DropIndex("dbo.BillingLifeStages", new[] {"Code"});
            DropIndex("dbo.BillingDiagnosis", new[] {"Code"});
            DropIndex("dbo.BillingTravelFees", new[] {"BillingCptCodeId"});
            DropIndex("dbo.BillingTravelFees", new[] {"Code"});
            DropIndex("dbo.BillingPayers", new[] {"RequiredInfoId"});
            DropIndex("dbo.BillingPayers", new[] {"ZipCodeId"});
            DropIndex("dbo.BillingPayers", new[] {"CityId"});
            DropIndex("dbo.BillingPayers", new[] {"StateId"});
            DropIndex("dbo.BillingPayers", new[] {"CountryId"});
            DropIndex("dbo.BillingPayers", new[] {"Code"});
            DropIndex("dbo.BillingClearingHouses", new[] {"Code"});
            DropIndex("dbo.BillingBillTypes", new[] {"ClearingHouseId"});
            DropIndex("dbo.BillingBillTypes", new[] {"RequiredInfoId"});
            DropIndex("dbo.BillingBillTypes", new[] {"Code"});
            DropIndex("dbo.BillingAdjusmentCodes", new[] {"Code"});
            DropIndex("dbo.BillingCptCodes", new[] {"Code"});
            DropIndex("dbo.M2MBillingAditionalFeeCptCode", new[] {"BillingCptCodeId"});
            DropIndex("dbo.M2MBillingAditionalFeeCptCode", new[] {"BillingAditionalFeeId"});
            DropIndex("dbo.BillingAditionalFees", new[] {"Code"});
            DropTable("dbo.M2MBillingDiagnosisLifeStage");
            DropTable("dbo.M2MBillingBillTypeTravelFee");
            DropTable("dbo.M2MBillingBillTypePayer");
            DropTable("dbo.M2MBillingCptCodeOrganism");
            DropTable("dbo.BillingSensitivities");
            DropTable("dbo.BillingRemarkCodes");
            DropTable("dbo.BillingModifiers");
            DropTable("dbo.BillingLifeStages");
            DropTable("dbo.BillingDiagnosis");
            DropTable("dbo.BillingTravelFees");
            DropTable("dbo.RequiredInfoes");
            DropTable("dbo.BillingPayers");
            DropTable("dbo.BillingClearingHouses");
            DropTable("dbo.BillingBillTypes");
            DropTable("dbo.BillingAdjusmentCodes");
            DropTable("dbo.BillingCptCodes");
            DropTable("dbo.M2MBillingAditionalFeeCptCode");
            DropTable("dbo.BillingAditionalFees");
        }
    }
}
