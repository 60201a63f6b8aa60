/*
 * Applies one database migration that rewrites a billing stored procedure and a reporting view,
 * each as raw SQL passed to DbMigration.Sql. Up and Down carry nearly the same text, with two
 * differences. Up's procedure only considers rules with Active = 1, and Up's view flags missing
 * billing data only for BillingStatus 1 or 2. Down drops the Active filter and also counts
 * BillingStatus 16. The other part of this partial class supplies the migration Id, a null Source,
 * and a Target read from the resource named "Target".
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118Fixed_PanelBillingRule_SP : DbMigration
    {
        /// <summary>
        /// Up runs the procedure text first and then the view text. CREATE OR ALTER lets the
        /// procedure step succeed whether or not the procedure exists, whereas ALTER view fails
        /// unless vwWebOrders already exists. Each statement replaces the whole object, so an edit
        /// must carry the complete definition, and Down later replaces both again with its own full
        /// text.
        /// </summary>
        public override void Up()
        {
            // The order's tests go into @Tests, minus any ids in @ExcludeTEsts; a NULL n in that
            // list makes NOT IN drop every row. The cursor then walks each level-0 Type 8 or 16
            // test that is the PanelId of some rule in @Rules, so the TOP 1 lookup always finds a
            // rule, and the highest Id wins. Example: Type 8 panel 100 has level-1 children 101
            // and 102, AllTEst = 0, and rule tests {102}. This gives (101,1), (102,0), (100,1),
            // while AllTEst = 1 gives 0 for both children. Type 16 also adds level-2 grandchildren
            // and, when AllTEst = 1, marks its level-1 Type 8 children 1. Each panel is inserted
            // with 1.
            Sql($@"
                    CREATE OR ALTER     PROC [dbo].[BillingOrder_CalculatePanelBillingRule]
                    @OrderId INT,
                    @BillTo INT,
	                @BillTypeId INT,
	                @PayerId INT,
	                @ClientId INT,
	                @PatientId INT,
	                @ExcludeTEsts INTEGERLIST ReadONLY
                    
                AS
                BEGIN
		                DECLARE @ResultTable TABLE(TestId INT, Exclude BIT)


		                DECLARE @Tests TABLE(TestId INT, Type INT, Level INT, ParentId INT)
		                INSERT INTO @Tests
		                SELECT M2MOrderTest.TEstId, Tests.Type , M2MOrderTest.Level, M2MOrderTest.ParentTestId   FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
		                WHERE M2MOrderTest.OrderId = @OrderId and M2MOrderTest.TEstId NOT IN (SELECT n from @ExcludeTEsts)



		                DECLARE @Rules TABLE(Id INT, PanelId INT, AllTEst BIT)
		                INSERT INTO @Rules
		                Select r.Id, r.PanelId, r.AllTest from PanelBillingRuleS r
		                WHERE r.Active = 1 AND (r.EffectiveDate is not null and r.EffectiveDate <= GETUTCDATE()) AND
			                  (r.PanelId IN (SELECT TestId FROM @Tests Where (Type = 8 OR Type = 16) AND Level = 0 )) AND
			                  ((@BillTo = 0 and r.BillToInsurance = 1) OR (@BillTo = 1 and r.BillToClient = 1) OR (@BillTo = 2 and r.BillToPatient = 1 )) AND
			                  ((r.BillToInsurance = 0 OR r.AllBillTypes = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRuleBillType mBillType WHERE mBillType.PanelBillingRule_Id = r.Id AND mBillType.BillingBillType_Id = @BillTypeId)) and
			                  (r.AllClients = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRuleClient mClient WHERE mClient.PanelBillingRule_Id = r.Id AND mClient.Client_Id = @ClientId)) and
			                  (r.BillToInsurance = 0 OR r.AllPayers = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRulePayer mPayer WHERE mPayer.PanelBillingRule_Id = r.Id AND mPayer.BillingPayer_Id = @PayerId)) and
			                  ( r.AllPatients = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRulePatient mPatient WHERE mPatient.PanelBillingRule_Id = r.Id AND mPatient.Patient_Id = @PatientId))) 


		                DECLARE
			                @ID int,
			                @Type int

		                DECLARE cursor_test CURSOR
		                FOR SELECT TestId, Type FROM @Tests Where (Type = 8 OR Type = 16) AND Level = 0  AND TestId IN (Select PanelId from  @Rules )

		                OPEN cursor_test;

		                FETCH NEXT FROM cursor_test INTO
			                @ID, @Type

		                WHILE @@FETCH_STATUS = 0
		                BEGIN
		                  DECLARE  @AllTEst BIT, @RuleId INT
		                  SELECT TOP 1 @RuleId = Id, @AllTEst = AllTEst FROM @Rules WHERE PanelId = @ID
		                  ORDER BY Id DESC

		                  IF (@Type = 8)
		                  BEGIN
			                 IF (@AllTEst = 1)
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId = @ID and Level = 1
			                  ELSE
			                  BEGIN
	  				                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID and Level = 1

					                 UPDATE @ResultTable 
					                 SET Exclude = 0
					                 WHERE TestId IN
					                 (
					                   SELECT pnel.Test_Id FROM M2MPanelBillingRuleTest pnel WHERE pnel.PanelBillingRule_Id = @RuleId
					                 )
			                  END

			                  INSERT INTO @ResultTable
			                  VALUES(@ID,1)

		                  END
		                 ELSE IF (@Type = 16)
		                 BEGIN
			                  IF (@AllTEst = 1)
			                  BEGIN
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId IN (SELECT TestId FROM @Tests WHERE ParentId = @ID	) and Level = 2

   					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId = @ID	AND Level = 1 AND Type <> 8

					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID	AND Level = 1 AND Type = 8
			                  END
			                  ELSE
			                  BEGIN
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId IN (SELECT TestId FROM @Tests WHERE ParentId = @ID	) and Level = 2

   					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID	AND Level = 1 

					                 UPDATE @ResultTable 
					                 SET Exclude = 0
					                 WHERE TestId IN
					                 (
					                   SELECT pnel.Test_Id FROM M2MPanelBillingRuleTest pnel WHERE pnel.PanelBillingRule_Id = @RuleId
					                 )
			                  END

			                  INSERT INTO @ResultTable
			                  VALUES(@ID,1)
		                 END
                 
		                FETCH NEXT FROM cursor_test INTO
			                @ID, @Type
		                END;

		                CLOSE cursor_test;

		                DEALLOCATE cursor_test;

		                SELECT TestId, Exclude FROM @ResultTable

                END
");

            // The view returns one row per order, joined to patient, client, room and unit. Unit
            // comes through Room.UnitId, so it is NULL when the order has no room, and only
            // PatientDoB is read from Patients while the name fields come from the order.
            // TestNames joins the ShortNames of the order's level-0 tests, sorted and
            // comma-separated, leaving out tests listed in ClientTest1 for the order's client, and
            // is NULL when none remain. IsMissing is 1 only for BillingInfoType 0 with
            // BillingStatus 1 or 2, when the patient lacks an active billing row with every
            // insured field filled, or the order has no diagnosis row or no physician row.
            Sql(@"ALTER   view [dbo].[vwWebOrders] as
                                       SELECT Ord.Id                              as Id,
                                              Ord.Active                          as Active,
                                              Ord.CreatedDate                     as CreatedDate,
                                              Ord.LastModifiedDate                as LastModifiedDate,
                                              Ord.RowVersion                      as RowVersion,
                                              Ord.CodeValue                       as OrderCode,
                                              Ord.OrderDate                       as OrderDate,
                                              Ord.CollectionDate                  as OrderCollectionDate,
                                              Ord.BillingInfoType                 as OrderBillTo,
                                              Ord.Status                          as OrderStatus,
                                              Ord.PatientId                       as PatientId,
                                              Ord.PatientLastName                 as PatientLastName,
                                              Ord.PatientMiddleName               as PatientMiddleName,
                                              Ord.PatientFirstName                as PatientFirstName,
			                                  Ord.PatientAddress                  as PatientAddress,
                                              Ord.PatientGender                   as PatientGender,
                                              Patient.BirthDate                   as PatientDoB,
                                              Ord.PatientBed                      as Bed,
                                              Room.Name                           as Room,
                                              Ord.PatientClientId                 as ClientId,
                                              Client.Name                         as Client,
                                              Unit.Id                             as UnitId,
                                              Unit.Code                           as Unit,
                                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName)
                                               FROM M2MOrderTest
                                                        INNER JOIN
                                                    Tests ON M2MOrderTest.TestId = Tests.Id
                                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0 and Tests.Id Not in (Select Test_Id from [dbo].[ClientTest1] WHERE Client_Id = Ord.PatientClientId  ))
                                               Group by M2MOrderTest.OrderId)     as TestNames,
			                       CAST( Case When (Ord.BillingInfoType = 0  and (Ord.BillingStatus = 1 Or Ord.BillingStatus = 2) And (painfo.PatientId is  Null OR diag.OrderId is null OR phy.Order_Id IS NULL)) Then 1 Else 0 End AS BIT)  as IsMissing,
						   CAST (Case When CriticalNormalResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalNormalResult,
						   CAST (Case When CriticalToxicologyResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalToxicologyResult,
						   CAST (Case When CriticalMicrobiologyResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalMicrobiologyResult,
						   Ord.OnlineAckDateTime                  as OnlineAckDateTime,
						   Ord.OnlineAckUser                      as OnlineAckUser ,
						   Client.WebAccess                       as WebAccess
                                from Orders Ord
                                         left join Patients Patient on Ord.PatientId = Patient.Id
                                         left join Clients Client on Ord.PatientClientId = Client.Id
                                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                                         left join Units Unit on Room.UnitId = Unit.Id
			                 left join (Select PatientId from PatientBillingInformations 
						                Where  PatientBillingInformations.InsuredLastName  is not null AND PatientBillingInformations.InsuredLastName <> '' AND
							                  PatientBillingInformations.InsuredFirstName is not null AND PatientBillingInformations.InsuredFirstName <> '' AND
							                  PatientBillingInformations.InsuredAddress is not null AND PatientBillingInformations.InsuredAddress <> ''  AND
							                  PatientBillingInformations.InsuredGender is not null AND PatientBillingInformations.InsuredGender <> '' AND
							                  PatientBillingInformations.InsuredRelationship is not null AND PatientBillingInformations.InsuredRelationship <> '' AND
							                  PatientBillingInformations.InsuredBirthDate is not null AND
							                  PatientBillingInformations.InsuredCityId is not null AND
							                  PatientBillingInformations.InsuredStateId is not null AND
							                  PatientBillingInformations.InsuredZipCodeId is not null AND
							                  PatientBillingInformations.InsuredZipCodeExtra is not null AND PatientBillingInformations.InsuredZipCodeExtra <> ''
								  AND PatientBillingInformations.Active = 1
							                  Group by PatientId
							                  ) painfo on painfo.PatientId = Ord.PatientId
                                         left join (SELECT M2MBillingDiagnosisOrders.OrderId
			                                FROM M2MBillingDiagnosisOrders 
			                                Group by M2MBillingDiagnosisOrders.OrderId) diag on diag.OrderId = Ord.Id   
                                         left join (SELECT OrderPhysicians.Order_Id
			                                FROM OrderPhysicians 
			                                Group by OrderPhysicians.Order_Id) phy on phy.Order_Id = Ord.Id 								
                                         left join (SELECT M2MOrderTest.OrderId FROM M2MOrderTest   INNER JOIN Tests  ON M2MOrderTest.TestId = Tests.Id
							 INNER JOIN TestRuns  on M2MOrderTest.ValidRunId = TestRuns.Id
							 WHERE  M2MOrderTest.Cancelled = 0 and M2MOrderTest.Released = 1 and
								TestRuns.Flag LIKE '%CRITICAL%' 
								Group bY M2MOrderTest.OrderId) CriticalNormalResults ON CriticalNormalResults.OrderId = Ord.Id
                                         left join (SELECT M2MOrderTest.OrderId FROM M2MOrderTest   INNER JOIN Tests  ON M2MOrderTest.TestId = Tests.Id
							 INNER JOIN TestRuns  on M2MOrderTest.ValidRunId = TestRuns.Id
							 WHERE  M2MOrderTest.Cancelled = 0 and M2MOrderTest.Released = 1					
							 And (Tests.Type = 64 or Tests.Type = 128) and TestRuns.ToxicologyVerificationValue = 'ABNORMAL'
							 and TestRuns.SpecialResult = 'POSITIVE' and LOWER(TestRuns.ReportAs) NOT LIKE '%presumptive%'
							 Group bY M2MOrderTest.OrderId) CriticalToxicologyResults ON CriticalToxicologyResults.OrderId = Ord.Id
                                       left join (SELECT        M2MOrderTest.OrderId
							FROM            M2MOrderTest INNER JOIN
														 MicrobiologyFinalResults ON M2MOrderTest.Id = MicrobiologyFinalResults.Id INNER JOIN
														 M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId INNER JOIN
														 Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id
							WHERE        (Organism.MultiDrugResistant = 1 
							)
							Group By M2MOrderTest.OrderId)  CriticalMicrobiologyResults On CriticalMicrobiologyResults.OrderId = Ord.Id");
        }
        
        /// <summary>
        /// Down re-creates both objects from full SQL text, so applying it after Up leaves the
        /// procedure and view exactly as its two statements define them, regardless of what Up
        /// wrote.
        /// </summary>
        public override void Down()
        {
            // Down restores the procedure without r.Active = 1, so inactive rules qualify too;
            // everything else matches Up. A rule qualifies when EffectiveDate is set and not after
            // the current UTC time, and when its PanelId is a level-0 Type 8 or 16 test of the
            // order. @BillTo 0, 1 and 2 demand BillToInsurance, BillToClient and BillToPatient
            // respectively, and any other value matches no rule. Bill type and payer lists apply
            // only when BillToInsurance = 1. Each UPDATE hits every matching row already in
            // @ResultTable, including rows from earlier panels. A panel listed twice is fetched
            // twice, which leaves duplicate TestIds. A brace added to this $@ literal must be
            // doubled.
            Sql($@"
                    CREATE OR ALTER     PROC [dbo].[BillingOrder_CalculatePanelBillingRule]
                    @OrderId INT,
                    @BillTo INT,
	                @BillTypeId INT,
	                @PayerId INT,
	                @ClientId INT,
	                @PatientId INT,
	                @ExcludeTEsts INTEGERLIST ReadONLY
                    
                AS
                BEGIN
		                DECLARE @ResultTable TABLE(TestId INT, Exclude BIT)


		                DECLARE @Tests TABLE(TestId INT, Type INT, Level INT, ParentId INT)
		                INSERT INTO @Tests
		                SELECT M2MOrderTest.TEstId, Tests.Type , M2MOrderTest.Level, M2MOrderTest.ParentTestId   FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
		                WHERE M2MOrderTest.OrderId = @OrderId and M2MOrderTest.TEstId NOT IN (SELECT n from @ExcludeTEsts)



		                DECLARE @Rules TABLE(Id INT, PanelId INT, AllTEst BIT)
		                INSERT INTO @Rules
		                Select r.Id, r.PanelId, r.AllTest from PanelBillingRuleS r
		                WHERE (r.EffectiveDate is not null and r.EffectiveDate <= GETUTCDATE()) AND
			                  (r.PanelId IN (SELECT TestId FROM @Tests Where (Type = 8 OR Type = 16) AND Level = 0 )) AND
			                  ((@BillTo = 0 and r.BillToInsurance = 1) OR (@BillTo = 1 and r.BillToClient = 1) OR (@BillTo = 2 and r.BillToPatient = 1 )) AND
			                  ((r.BillToInsurance = 0 OR r.AllBillTypes = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRuleBillType mBillType WHERE mBillType.PanelBillingRule_Id = r.Id AND mBillType.BillingBillType_Id = @BillTypeId)) and
			                  (r.AllClients = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRuleClient mClient WHERE mClient.PanelBillingRule_Id = r.Id AND mClient.Client_Id = @ClientId)) and
			                  (r.BillToInsurance = 0 OR r.AllPayers = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRulePayer mPayer WHERE mPayer.PanelBillingRule_Id = r.Id AND mPayer.BillingPayer_Id = @PayerId)) and
			                  ( r.AllPatients = 1 OR EXISTS(SELECT 1 FROM M2MPanelBillingRulePatient mPatient WHERE mPatient.PanelBillingRule_Id = r.Id AND mPatient.Patient_Id = @PatientId))) 


		                DECLARE
			                @ID int,
			                @Type int

		                DECLARE cursor_test CURSOR
		                FOR SELECT TestId, Type FROM @Tests Where (Type = 8 OR Type = 16) AND Level = 0  AND TestId IN (Select PanelId from  @Rules )

		                OPEN cursor_test;

		                FETCH NEXT FROM cursor_test INTO
			                @ID, @Type

		                WHILE @@FETCH_STATUS = 0
		                BEGIN
		                  DECLARE  @AllTEst BIT, @RuleId INT
		                  SELECT TOP 1 @RuleId = Id, @AllTEst = AllTEst FROM @Rules WHERE PanelId = @ID
		                  ORDER BY Id DESC

		                  IF (@Type = 8)
		                  BEGIN
			                 IF (@AllTEst = 1)
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId = @ID and Level = 1
			                  ELSE
			                  BEGIN
	  				                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID and Level = 1

					                 UPDATE @ResultTable 
					                 SET Exclude = 0
					                 WHERE TestId IN
					                 (
					                   SELECT pnel.Test_Id FROM M2MPanelBillingRuleTest pnel WHERE pnel.PanelBillingRule_Id = @RuleId
					                 )
			                  END

			                  INSERT INTO @ResultTable
			                  VALUES(@ID,1)

		                  END
		                 ELSE IF (@Type = 16)
		                 BEGIN
			                  IF (@AllTEst = 1)
			                  BEGIN
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId IN (SELECT TestId FROM @Tests WHERE ParentId = @ID	) and Level = 2

   					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 0 FROM @Tests WHERE ParentId = @ID	AND Level = 1 AND Type <> 8

					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID	AND Level = 1 AND Type = 8
			                  END
			                  ELSE
			                  BEGIN
					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId IN (SELECT TestId FROM @Tests WHERE ParentId = @ID	) and Level = 2

   					                 INSERT INTO @ResultTable 
					                 SELECT TestId, 1 FROM @Tests WHERE ParentId = @ID	AND Level = 1 

					                 UPDATE @ResultTable 
					                 SET Exclude = 0
					                 WHERE TestId IN
					                 (
					                   SELECT pnel.Test_Id FROM M2MPanelBillingRuleTest pnel WHERE pnel.PanelBillingRule_Id = @RuleId
					                 )
			                  END

			                  INSERT INTO @ResultTable
			                  VALUES(@ID,1)
		                 END
                 
		                FETCH NEXT FROM cursor_test INTO
			                @ID, @Type
		                END;

		                CLOSE cursor_test;

		                DEALLOCATE cursor_test;

		                SELECT TestId, Exclude FROM @ResultTable

                END
");

            // Down restores the view with BillingStatus 16 also counted in IsMissing; the rest
            // matches Up. The painfo, diag, phy and critical subqueries are each grouped to one
            // row per key, so the left joins only signal presence and never multiply order rows.
            // CriticalNormalResult needs a non-cancelled, released test whose valid run Flag
            // contains CRITICAL. CriticalToxicologyResult needs such a test of Type 64 or 128 with
            // ABNORMAL verification, a POSITIVE result, and a ReportAs not containing presumptive
            // in any case, so a NULL ReportAs never counts. CriticalMicrobiologyResult matches
            // final results sharing the M2MOrderTest Id that have a multi-drug-resistant organism,
            // without any cancelled or released check.
            Sql(@"ALTER   view [dbo].[vwWebOrders] as
                                       SELECT Ord.Id                              as Id,
                                              Ord.Active                          as Active,
                                              Ord.CreatedDate                     as CreatedDate,
                                              Ord.LastModifiedDate                as LastModifiedDate,
                                              Ord.RowVersion                      as RowVersion,
                                              Ord.CodeValue                       as OrderCode,
                                              Ord.OrderDate                       as OrderDate,
                                              Ord.CollectionDate                  as OrderCollectionDate,
                                              Ord.BillingInfoType                 as OrderBillTo,
                                              Ord.Status                          as OrderStatus,
                                              Ord.PatientId                       as PatientId,
                                              Ord.PatientLastName                 as PatientLastName,
                                              Ord.PatientMiddleName               as PatientMiddleName,
                                              Ord.PatientFirstName                as PatientFirstName,
			                                  Ord.PatientAddress                  as PatientAddress,
                                              Ord.PatientGender                   as PatientGender,
                                              Patient.BirthDate                   as PatientDoB,
                                              Ord.PatientBed                      as Bed,
                                              Room.Name                           as Room,
                                              Ord.PatientClientId                 as ClientId,
                                              Client.Name                         as Client,
                                              Unit.Id                             as UnitId,
                                              Unit.Code                           as Unit,
                                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName)
                                               FROM M2MOrderTest
                                                        INNER JOIN
                                                    Tests ON M2MOrderTest.TestId = Tests.Id
                                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0 and Tests.Id Not in (Select Test_Id from [dbo].[ClientTest1] WHERE Client_Id = Ord.PatientClientId  ))
                                               Group by M2MOrderTest.OrderId)     as TestNames,
			                       CAST( Case When (Ord.BillingInfoType = 0  and (Ord.BillingStatus = 1 Or Ord.BillingStatus = 2 Or Ord.BillingStatus = 16) And (painfo.PatientId is  Null OR diag.OrderId is null OR phy.Order_Id IS NULL)) Then 1 Else 0 End AS BIT)  as IsMissing,
						   CAST (Case When CriticalNormalResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalNormalResult,
						   CAST (Case When CriticalToxicologyResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalToxicologyResult,
						   CAST (Case When CriticalMicrobiologyResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalMicrobiologyResult,
						   Ord.OnlineAckDateTime                  as OnlineAckDateTime,
						   Ord.OnlineAckUser                      as OnlineAckUser ,
						   Client.WebAccess                       as WebAccess
                                from Orders Ord
                                         left join Patients Patient on Ord.PatientId = Patient.Id
                                         left join Clients Client on Ord.PatientClientId = Client.Id
                                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                                         left join Units Unit on Room.UnitId = Unit.Id
			                 left join (Select PatientId from PatientBillingInformations 
						                Where  PatientBillingInformations.InsuredLastName  is not null AND PatientBillingInformations.InsuredLastName <> '' AND
							                  PatientBillingInformations.InsuredFirstName is not null AND PatientBillingInformations.InsuredFirstName <> '' AND
							                  PatientBillingInformations.InsuredAddress is not null AND PatientBillingInformations.InsuredAddress <> ''  AND
							                  PatientBillingInformations.InsuredGender is not null AND PatientBillingInformations.InsuredGender <> '' AND
							                  PatientBillingInformations.InsuredRelationship is not null AND PatientBillingInformations.InsuredRelationship <> '' AND
							                  PatientBillingInformations.InsuredBirthDate is not null AND
							                  PatientBillingInformations.InsuredCityId is not null AND
							                  PatientBillingInformations.InsuredStateId is not null AND
							                  PatientBillingInformations.InsuredZipCodeId is not null AND
							                  PatientBillingInformations.InsuredZipCodeExtra is not null AND PatientBillingInformations.InsuredZipCodeExtra <> ''
								  AND PatientBillingInformations.Active = 1
							                  Group by PatientId
							                  ) painfo on painfo.PatientId = Ord.PatientId
                                         left join (SELECT M2MBillingDiagnosisOrders.OrderId
			                                FROM M2MBillingDiagnosisOrders 
			                                Group by M2MBillingDiagnosisOrders.OrderId) diag on diag.OrderId = Ord.Id   
                                         left join (SELECT OrderPhysicians.Order_Id
			                                FROM OrderPhysicians 
			                                Group by OrderPhysicians.Order_Id) phy on phy.Order_Id = Ord.Id 								
                                         left join (SELECT M2MOrderTest.OrderId FROM M2MOrderTest   INNER JOIN Tests  ON M2MOrderTest.TestId = Tests.Id
							 INNER JOIN TestRuns  on M2MOrderTest.ValidRunId = TestRuns.Id
							 WHERE  M2MOrderTest.Cancelled = 0 and M2MOrderTest.Released = 1 and
								TestRuns.Flag LIKE '%CRITICAL%' 
								Group bY M2MOrderTest.OrderId) CriticalNormalResults ON CriticalNormalResults.OrderId = Ord.Id
                                         left join (SELECT M2MOrderTest.OrderId FROM M2MOrderTest   INNER JOIN Tests  ON M2MOrderTest.TestId = Tests.Id
							 INNER JOIN TestRuns  on M2MOrderTest.ValidRunId = TestRuns.Id
							 WHERE  M2MOrderTest.Cancelled = 0 and M2MOrderTest.Released = 1					
							 And (Tests.Type = 64 or Tests.Type = 128) and TestRuns.ToxicologyVerificationValue = 'ABNORMAL'
							 and TestRuns.SpecialResult = 'POSITIVE' and LOWER(TestRuns.ReportAs) NOT LIKE '%presumptive%'
							 Group bY M2MOrderTest.OrderId) CriticalToxicologyResults ON CriticalToxicologyResults.OrderId = Ord.Id
                                       left join (SELECT        M2MOrderTest.OrderId
							FROM            M2MOrderTest INNER JOIN
														 MicrobiologyFinalResults ON M2MOrderTest.Id = MicrobiologyFinalResults.Id INNER JOIN
														 M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId INNER JOIN
														 Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id
							WHERE        (Organism.MultiDrugResistant = 1 
							)
							Group By M2MOrderTest.OrderId)  CriticalMicrobiologyResults On CriticalMicrobiologyResults.OrderId = Ord.Id");
        }
    }
}
