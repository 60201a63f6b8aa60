namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release {
    using System.CodeDom.Compiler;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure.Annotations;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118Fixed_BillingOrder_GetCharges_SP : DbMigration, IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"CREATE OR ALTER         FUNCTION [dbo].[BillingOrder_GetCharges] (@orderIds IntegerList readonly)
                   RETURNS  @TempCharges  TABLE 
                  (
                     Id INT,OrderId INT,ChargeId INT,ChargeType INT,  CptCodeId INT, Status INT, TestId INT NULL, OrganismId INT NULL, keepCharge BIT
                  ) AS
                BEGIN
                --BillingRule Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge)
				                  SELECT c.Id,c.OrderId, tc.BillingRuleId,64, c.CptCode_Id , c.Status, NULL, NULL, CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END FROM Charges AS c INNER JOIN  BillingRuleCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3
                --Test Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.TestId,1, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  TestCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3
                --AdditionalFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.AdditionalFeeId,2, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  AdditionalFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3
                --Organism Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.OrganismId,16, c.CptCode_Id , c.Status, TC.TestId, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  OrganismCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3
                --Procedure Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.ProcedureId,4, c.CptCode_Id , c.Status, TC.TestId, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  ProcedureCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3
                --Sensitivity Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.SensitivityId,32, c.CptCode_Id , c.Status, TC.TestId, TC.OrganismId,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  SensitivityCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3
                 --TravelFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.TravelFeeId,8, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  TravelFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8  AND c.BillMode < 3

                   RETURN
                END");
        }
        
        public override void Down()
        {
            Sql(@"CREATE OR ALTER         FUNCTION [dbo].[BillingOrder_GetCharges] (@orderIds IntegerList readonly)
                   RETURNS  @TempCharges  TABLE 
                  (
                     Id INT,OrderId INT,ChargeId INT,ChargeType INT,  CptCodeId INT, Status INT, TestId INT NULL, OrganismId INT NULL, keepCharge BIT
                  ) AS
                BEGIN
                --BillingRule Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge)
				                  SELECT c.Id,c.OrderId, tc.BillingRuleId,64, c.CptCode_Id , c.Status, NULL, NULL, CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END FROM Charges AS c INNER JOIN  BillingRuleCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Test Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.TestId,1, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  TestCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --AdditionalFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.AdditionalFeeId,2, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  AdditionalFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Organism Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.OrganismId,16, c.CptCode_Id , c.Status, TC.TestId, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  OrganismCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Procedure Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.ProcedureId,4, c.CptCode_Id , c.Status, TC.TestId, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  ProcedureCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                --Sensitivity Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.SensitivityId,32, c.CptCode_Id , c.Status, TC.TestId, TC.OrganismId,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  SensitivityCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8
                 --TravelFee Charges
                   INSERT @TempCharges (Id ,OrderId, ChargeId ,ChargeType ,  CptCodeId , Status, TestId, OrganismId, keepCharge )
				                  SELECT c.Id,c.OrderId, tc.TravelFeeId,8, c.CptCode_Id , c.Status, NULL, NULL,CASE WHEN (c.Status = 1 OR c.Status = 4 OR c.Status = 32) THEN 0 ELSE 1 END  FROM Charges AS c INNER JOIN  TravelFeeCharges tc ON c.Id = tc.Id
				                  WHERE c.OrderId in (Select n from @orderIds) AND c.Status <> 8

                   RETURN
                END");
        }
        
        string IMigrationMetadata.Id
        {
            get { return "202404101427439_Iteration.1.1.8.Fixed_BillingOrder_GetCharges_SP"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }

        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118Fixed_BillingOrder_GetCharges_SP));
    }
}
