/*
 * Redefines BillingOrder_UpdateDiagnosisRuleCharge, which writes ChargeInsuranceDiagnosis rows for
 * an order's charges that match a diagnosis rule. The procedure gathers the order's qualifying
 * charges and passes their distinct CPT code ids to BillingOrder_GetDiagnosisRules. It then walks
 * each charge with a cursor and, when a rule exists for the charge's CPT code, inserts the
 * permitted diagnoses under the charge's id. Up and Down each install a full body through CREATE
 * OR ALTER. They differ in which charges qualify and in how the rule and its diagnoses are found.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118Fixed_UpdateDiagnosisRuleCharge_SP : DbMigration
    {
        /// <summary>
        /// Forward step. The installed procedure takes gender, birth date, bill type, payer and
        /// client only to pass them on to BillingOrder_GetDiagnosisRules.
        /// </summary>
        public override void Up()
        {
            // Only charges with Status 1, BillMode below 3 and a non-null CPT code are considered.
            // GROUP BY reduces them to distinct CPT ids, so two charges sharing CPT 10 send a
            // single 10 to the rule lookup. The cursor still visits both charges and writes a row
            // for each. A charge is handled only when @Rules has a row for its CPT code, and TOP 1
            // without ORDER BY takes any one of the matching rules. If the order has
            // M2MBillingDiagnosisOrders rows, the diagnoses come from
            // BillingOrder_GetFormattedDiagnosisRules. Otherwise a single row with four NULL
            // diagnoses still records the rule. Clearing @Diagnosis after each insert keeps one
            // charge's rows out of the next.
            Sql(@"CREATE OR ALTER  PROCEDURE [dbo].[BillingOrder_UpdateDiagnosisRuleCharge]
	            -- Add the parameters for the stored procedure here
	            @OrderId INT,
	            @Gender VARCHAR(10),
	            @BirthDay DATETIME,
	            @BillTypeId INT,
	            @PayerID INT,
	            @ClientID INT
            AS
            BEGIN
	             DECLARE @Diagnosis TABLE(RuleId INT,Diag1 INT, Diag2 INT, Diag3 INT, Diag4 INT)
				 DECLARE @RuleId INT
	             DECLARE @CptCodes TABLE(Id INT, CptCode_Id INT) 
	             INSERT INTO @CptCodes
	             SELECT  Id, CptCode_Id FROM Charges WHERE OrderId = @OrderId AND Status = 1 AND BillMode < 3 AND CptCode_Id IS NOT NULL

	             /***/
	             DECLARE @CptCodesIds INTEGERLIST
	             INSERT INTO @CptCodesIds
	             sELECT CptCode_Id FROM @CptCodes 	 GROUP BY CptCode_Id
	             /***/
	             DECLARE @Rules TABLE(Id INT, CptCodeId INT)
	             INSERT INTO @Rules
	             EXECUTE [dbo].[BillingOrder_GetDiagnosisRules] 
	               @OrderId
	              ,@Gender
	              ,@BirthDay
	              ,@BillTypeId
	              ,@PayerID
	              ,@ClientID
	              ,@CptCodesIds

	              IF EXISTS(SELECT 1 FROM @Rules)
	              BEGIN

				            DECLARE
				            @ID INT,
				            @CptCodeId INT

				            DECLARE cursor_charges CURSOR
				            FOR 	 SELECT  ID, CptCode_Id FROM @CptCodes


				            OPEN cursor_charges;
				            FETCH NEXT FROM cursor_charges INTO
					            @ID, @CptCodeId

				            WHILE @@FETCH_STATUS = 0
				            BEGIN
				
				            IF (EXISTS(SELECT 1  FROM @Rules WHERE CptCodeId = @CptCodeId))
				            BEGIN
								SELECT TOP 1 @RuleId = Id FROM @Rules WHERE CptCodeId = @CptCodeId

				                if (Exists(SELECT 1 FROM M2MBillingDiagnosisOrders m2m WHERE m2m.OrderId = @OrderId)) 
					                INSERT INTO @Diagnosis
					                SELECT RuleId ,Diag1 , Diag2 , Diag3 , Diag4 FROM [dbo].BillingOrder_GetFormattedDiagnosisRules ( @OrderId  ,@RuleId)
					            ELSE
					                INSERT INTO @Diagnosis
					                VALUES( @RuleId ,NULL , NULL , NULL , NULL)

						            INSERT INTO [dbo].[ChargeInsuranceDiagnosis]
						               ([Id]
						               ,[PermittedDiagnosis1Id]
						               ,[PermittedDiagnosis2Id]
						               ,[PermittedDiagnosis3Id]
						               ,[PermittedDiagnosis4Id]
						               ,[PermittedDiagnosisRuleId]
						               ,[Active]
						               ,[CreatedDate]
						               ,[LastModifiedDate])
					              SELECT @ID, Diag1, Diag2, Diag3, Diag4,@RuleId, 1, GETDATE(),GETDATE()
					              FROM @Diagnosis

	  				             DELETE FROM @Diagnosis
				             END

				            FETCH NEXT FROM cursor_charges INTO
					            @ID, @CptCodeId
				            END;

				            CLOSE cursor_charges;
				            DEALLOCATE cursor_charges;
	              END
            END");
        }
        
        /// <summary>
        /// Rollback step that reinstalls the same procedure with a different body rather than
        /// dropping it.
        /// </summary>
        public override void Down()
        {
            // This body selects charges with Status 1 or 4 and applies no BillMode filter. For
            // each charge it looks up a rule id for the CPT code and continues only when that id
            // is greater than zero. It then always fills @Diagnosis from
            // BillingOrder_GetFormattedDiagnosisRules, so it adds no NULL placeholder row when the
            // order has no M2MBillingDiagnosisOrders rows. The insert into
            // ChargeInsuranceDiagnosis, the @Diagnosis reset and the cursor open, close and
            // deallocate steps match Up.
            Sql(@"CREATE OR ALTER PROCEDURE [dbo].[BillingOrder_UpdateDiagnosisRuleCharge]
	                        -- Add the parameters for the stored procedure here
	                        @OrderId INT,
	                        @Gender VARCHAR(10),
	                        @BirthDay DATETIME,
	                        @BillTypeId INT,
	                        @PayerID INT,
	                        @ClientID INT
                        AS
                        BEGIN
	                         DECLARE @Diagnosis TABLE(RuleId INT,Diag1 INT, Diag2 INT, Diag3 INT, Diag4 INT)

	                         DECLARE @CptCodes TABLE(Id INT, CptCode_Id INT) 
	                         INSERT INTO @CptCodes
	                         SELECT  Id, CptCode_Id FROM dbo.Charges
	                         WHERE OrderId = @OrderId AND (Status = 1 OR Status = 4) AND CptCode_Id IS NOT NULL

	                         /***/
	                         DECLARE @CptCodesIds INTEGERLIST
	                         INSERT INTO @CptCodesIds
	                         sELECT CptCode_Id FROM @CptCodes 	 GROUP BY CptCode_Id
	                         /***/
	                         DECLARE @Rules TABLE(Id INT, CptCodeId INT)
	                         INSERT INTO @Rules
	                         EXECUTE [dbo].[BillingOrder_GetDiagnosisRules] 
	                           @OrderId
	                          ,@Gender
	                          ,@BirthDay
	                          ,@BillTypeId
	                          ,@PayerID
	                          ,@ClientID
	                          ,@CptCodesIds

	                          IF EXISTS(SELECT 1 FROM @Rules)
	                          BEGIN

				                        DECLARE
				                        @ID INT,
				                        @CptCodeId INT

				                        DECLARE cursor_charges CURSOR
				                        FOR 	 SELECT  ID, CptCode_Id FROM @CptCodes


				                        OPEN cursor_charges;
				                        FETCH NEXT FROM cursor_charges INTO
					                        @ID, @CptCodeId

				                        WHILE @@FETCH_STATUS = 0
				                        BEGIN
				                        
				                        DECLARE @RuleId INT
				                        SELECT TOP 1 @RuleId = Id FROM @Rules
				                        WHERE CptCodeId = @CptCodeId


				                        IF (@RuleId > 0)
				                        BEGIN


					                        INSERT INTO @Diagnosis
					                        SELECT RuleId ,Diag1 , Diag2 , Diag3 , Diag4 FROM [dbo].BillingOrder_GetFormattedDiagnosisRules ( @OrderId  ,@RuleId)

						                        INSERT INTO [dbo].[ChargeInsuranceDiagnosis]
						                           ([Id]
						                           ,[PermittedDiagnosis1Id]
						                           ,[PermittedDiagnosis2Id]
						                           ,[PermittedDiagnosis3Id]
						                           ,[PermittedDiagnosis4Id]
						                           ,[PermittedDiagnosisRuleId]
						                           ,[Active]
						                           ,[CreatedDate]
						                           ,[LastModifiedDate])
					                          SELECT @ID, Diag1, Diag2, Diag3, Diag4,@RuleId, 1, GETDATE(),GETDATE()
					                          FROM @Diagnosis

	  				                         DELETE FROM @Diagnosis
				                         END

				                        FETCH NEXT FROM cursor_charges INTO
					                        @ID, @CptCodeId
				                        END;

				                        CLOSE cursor_charges;

				                        DEALLOCATE cursor_charges;

	                          END

                        END");
        }
    }
}
