/*
 * Defines a reversible Entity Framework 6 schema migration for SQL Server that works only through
 * raw SQL passed to DbMigration.Sql, with no model-based operations. Up creates vwWebOrders, a
 * read model with one row per order, and then replaces vwBillingOrders with a definition that adds
 * a ClientNPI column. Down undoes both steps: it first restores vwBillingOrders without ClientNPI,
 * then drops vwWebOrders. Neither view's SQL references the other, so the two statements in each
 * direction do not depend on each other. Both views rely on STRING_AGG ... WITHIN GROUP, so the
 * target server must support that function.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddView_vwWebOrders : DbMigration
    {
        /// <summary>
        /// Runs when the migration is applied. Each Sql call becomes its own command, which CREATE
        /// VIEW and ALTER VIEW need, because in SQL Server each must be the first statement in its
        /// batch. The view is created first and the billing view is altered second. If CREATE fails
        /// because vwWebOrders already exists, the ALTER never runs. Because ALTER VIEW replaces
        /// the whole definition, the billing view's full SELECT must be restated here, not just the
        /// new column. Any later edit to vwBillingOrders has to start from this text, and Down must
        /// keep the previous text.
        /// </summary>
        public override void Up()
        {
            // Every Orders row is kept, because all joins are LEFT joins. Each derived table is
            // grouped by PatientId or OrderId, so it adds at most one row per key and never
            // multiplies order rows. TestNames lists top-level tests (Level = 0) in alphabetical
            // order. For example, ShortNames CBC and BMP give "BMP, CBC", and an order with no
            // such tests gives NULL. The NVARCHAR(MAX) cast lets the joined string exceed 8000
            // bytes. IsMissing is 1 only when BillingInfoType is 0, BillingStatus is 1, 2 or 16,
            // and the order lacks complete billing info, a diagnosis, or a primary physician. For
            // example: type 0, status 2, both present, physician NULL gives 1.
            Sql(@"CREATE view [dbo].[vwWebOrders] as
                                       select Ord.Id                              as Id,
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
                                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                                               Group by M2MOrderTest.OrderId)     as TestNames,
							               CAST( Case When (Ord.BillingInfoType = 0  and (Ord.BillingStatus = 1 Or Ord.BillingStatus = 2 Or Ord.BillingStatus = 16) And (painfo.PatientId is  Null OR diag.PatientId is null OR Patient.PrimaryPhysicianId IS NULL)) Then 1 Else 0 End AS BIT)  as IsMissing,
								   CAST (Case When CriticalNormalResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalNormalResult,
								   CAST (Case When CriticalToxicologyResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalToxicologyResult,
								   CAST (Case When CriticalMicrobiologyResults.OrderId Is NUll Then 0 Else 1 End as BIT ) as CriticalMicrobiologyResult,
								   Ord.OnlineAckDateTime                  as OnlineAckDateTime,
								   Ord.OnlineAckUser                      as OnlineAckUser 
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
                                         left join (SELECT M2MBillingDiagnosisPatient.PatientId
							                FROM BillingDiagnosis INNER JOIN
												                 M2MBillingDiagnosisPatient ON BillingDiagnosis.Id = M2MBillingDiagnosisPatient.DiagnosisId
							                Group by M2MBillingDiagnosisPatient.PatientId) diag on diag.PatientId = Ord.PatientId    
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
										Group By M2MOrderTest.OrderId)  CriticalMicrobiologyResults On CriticalMicrobiologyResults.OrderId = Ord.Id
");
            // Restates the billing view with one added trailing column, Client.NPI as ClientNPI.
            // Unlike vwWebOrders, this view inner-joins Patients and Clients, so an order whose
            // patient or client row is missing does not appear. Billing rows at Position 0, 1 and
            // 2 are joined as M2MOBI, M2MOBI1 and M2MOBI2. Position 0 supplies BillType, Payer and
            // InsuranceId, while positions 1 and 2 supply only Payer2/3 and InsuranceId2/3.
            // BillingPayers is outer-joined, so a bill type without a payer still yields a row
            // with a NULL payer name. CollectedBy is NULL when no employee matches. Physician
            // names are joined with "; " and sorted as "Last, First".
            Sql(@"ALTER view [dbo].[vwBillingOrders] as
                       select Ord.Id                              as Id,
                              Ord.Active                          as Active,
                              Ord.CreatedDate                     as CreatedDate,
                              Ord.LastModifiedDate                as LastModifiedDate,
                              Ord.RowVersion                      as RowVersion,
                              Ord.CodeValue                       as OrderCode,
                              Ord.OrderDate                       as OrderDate,
                              Ord.CollectionDate                  as OrderCollectionDate,
                              Ord.ReceivedDate                    as OrderReceivedDate,
                              Ord.BillingInfoType                 as OrderBillTo,
                              Ord.Status                          as OrderStatus,
                              Ord.BillingStatus                   as OrderBillingStatus,
                              Ord.OrderStatusJob                  as OrderStatusJob,
                              Ord.PatientId                       as PatientId,
                              Ord.PatientLastName                 as PatientLastName,
                              Ord.PatientMiddleName               as PatientMiddleName,
                              Ord.PatientFirstName                as PatientFirstName,
                              Ord.PatientAddress                  as PatientAddress,
                              Ord.PatientCityId                   as PatientCityId,
                              C.Name                              as PatientCity,
                              Ord.PatientStateId                  as PatientStateId,
                              S.Name                              as PatientState,
                              Ord.PatientZipCodeId                as PatientZipCodeId,
                              ZC.Code                             as PatientZipCode,
                              Ord.PatientZipCodeExtra             as PatientZipCodeExtra,
                              Ord.PatientGender                   as PatientGender,
                              Patient.BirthDate                   as PatientDoB,
                              Ord.PatientBed                      as Bed,
                              Room.Name                           as Room,
                              Ord.PatientClientId                 as ClientId,
                              Client.Name                         as Client,
                              Unit.Id                             as UnitId,
                              Unit.Code                           as Unit,
                              M2MOBI.Position                     as M2MOrderBillingPosition,
                              M2MOBI.BillTypeId                      as BillTypeId,
                              M2MOBI.BillTypeName                            as BillType,
                              M2MOBI.PayerId                         as PayerId,
                              M2MOBI.PayerName                             as Payer,
                              Ord.Priority                        as Priority,
                              Ord.CollectedById                   as CollectedById,
                              Emp.LastName + ', ' + Emp.FirstName as CollectedBy,
                              M2MOBI.InsuranceId                     as InsuranceId,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName)
                               FROM M2MOrderTest
                                        INNER JOIN
                                    Tests ON M2MOrderTest.TestId = Tests.Id
                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                               Group by M2MOrderTest.OrderId)     as TestNames,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagOrders
                                        INNER JOIN
                                    Tags T on TagOrders.Tag_Id = T.Id
                               WHERE (TagOrders.Order_Id = Ord.Id)
                               Group by TagOrders.Order_Id)       as Tags,
                              (Select STRING_AGG(cast(BD.Code as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY BD.Code)
                               FROM M2MBillingDiagnosisOrder
                                        INNER JOIN
                                    BillingDiagnosis BD on M2MBillingDiagnosisOrder.DiagnosisId = BD.Id
                               WHERE (M2MBillingDiagnosisOrder.OrderId = Ord.Id)
                               Group by M2MBillingDiagnosisOrder.OrderId)     as DiagnosisCodes,
                              (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM OrderPhysicians
                                        INNER JOIN
                                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
                               WHERE (OrderPhysicians.Order_Id = Ord.Id)
                               Group by OrderPhysicians.Order_Id)     as OrderingPhysicians,
                              (Select STRING_AGG(cast((BillingAditionalFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingAditionalFees.Name)
								FROM            M2MBillingAditionalFeeOrder INNER JOIN
								  BillingAditionalFees ON M2MBillingAditionalFeeOrder.AditionalFeeId = BillingAditionalFees.Id
						        WHERE (M2MBillingAditionalFeeOrder.OrderId = Ord.Id)
									 Group by M2MBillingAditionalFeeOrder.OrderId)     as AditionalFee,
                              (Select STRING_AGG(cast((BillingTravelFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingTravelFees.Name)
										FROM M2MBillingTravelFeeOrder INNER JOIN
																 BillingTravelFees ON M2MBillingTravelFeeOrder.TravelFeeId = BillingTravelFees.Id
																WHERE (M2MBillingTravelFeeOrder.OrderId = Ord.Id)
																 Group by M2MBillingTravelFeeOrder.OrderId)     as TravelFee,
                M2MOBI1.PayerName						 as Payer2,
				M2MOBI2.PayerName						 as Payer3,
				M2MOBI1.InsuranceId                      as InsuranceId2,
				M2MOBI2.InsuranceId                      as InsuranceId3,
				Patient.Phone							 as PatientPhone,
				 Client.NPI                             as ClientNPI  

                from Orders Ord
                         inner join Patients Patient on Ord.PatientId = Patient.Id
                         inner join Clients Client on Ord.PatientClientId = Client.Id
                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                         left join Units Unit on Room.UnitId = Unit.Id
                         left join (SELECT   M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
											BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
										FROM  M2MOrderBillingInformation INNER JOIN
																 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
																 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
																 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
										WHERE (M2MOrderBillingInformation.Position = 0)) as M2MOBI on Ord.Id = M2MOBI.OrderId
                         left join (SELECT  M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
											BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
										FROM  M2MOrderBillingInformation INNER JOIN
																 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
																 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
																 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
										WHERE (M2MOrderBillingInformation.Position = 1)) as M2MOBI1 on Ord.Id = M2MOBI1.OrderId
                         left join (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
											BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
										FROM  M2MOrderBillingInformation INNER JOIN
																 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
																 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
																 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
										WHERE (M2MOrderBillingInformation.Position = 2)) as M2MOBI2 on Ord.Id = M2MOBI2.OrderId

                         left join Employees Emp on Emp.Id = Ord.CollectedById
                         left join Cities C on Ord.PatientCityId = C.Id
                         left join States S on Ord.PatientStateId = S.Id
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id");
        }
        
        /// <summary>
        /// Reverts the migration in reverse order: first the billing view goes back to its earlier
        /// definition, then the web view is removed. The ALTER keeps vwBillingOrders in place
        /// instead of dropping and recreating it. If ClientNPI is dropped from this view, anything
        /// mapped to or querying that column will fail with an invalid-column error after rollback.
        /// Such code has to be rolled back along with the migration.
        /// </summary>
        public override void Down()
        {
            // Matches the definition written in Up except for the final select column. It ends at
            // Patient.Phone as PatientPhone, with no ClientNPI, and its joins, positions,
            // aggregates and separators are identical. Keeping the two texts identical apart from
            // that column makes Up followed by Down a true round trip. A change made to one copy's
            // joins or aggregates without the other would make a rollback silently change the
            // view's row set or columns. The three billing-information derived tables here still
            // differ only in their Position filter (0, 1, 2).
            Sql(@"ALTER view [dbo].[vwBillingOrders] as
                       select Ord.Id                              as Id,
                              Ord.Active                          as Active,
                              Ord.CreatedDate                     as CreatedDate,
                              Ord.LastModifiedDate                as LastModifiedDate,
                              Ord.RowVersion                      as RowVersion,
                              Ord.CodeValue                       as OrderCode,
                              Ord.OrderDate                       as OrderDate,
                              Ord.CollectionDate                  as OrderCollectionDate,
                              Ord.ReceivedDate                    as OrderReceivedDate,
                              Ord.BillingInfoType                 as OrderBillTo,
                              Ord.Status                          as OrderStatus,
                              Ord.BillingStatus                   as OrderBillingStatus,
                              Ord.OrderStatusJob                  as OrderStatusJob,
                              Ord.PatientId                       as PatientId,
                              Ord.PatientLastName                 as PatientLastName,
                              Ord.PatientMiddleName               as PatientMiddleName,
                              Ord.PatientFirstName                as PatientFirstName,
                              Ord.PatientAddress                  as PatientAddress,
                              Ord.PatientCityId                   as PatientCityId,
                              C.Name                              as PatientCity,
                              Ord.PatientStateId                  as PatientStateId,
                              S.Name                              as PatientState,
                              Ord.PatientZipCodeId                as PatientZipCodeId,
                              ZC.Code                             as PatientZipCode,
                              Ord.PatientZipCodeExtra             as PatientZipCodeExtra,
                              Ord.PatientGender                   as PatientGender,
                              Patient.BirthDate                   as PatientDoB,
                              Ord.PatientBed                      as Bed,
                              Room.Name                           as Room,
                              Ord.PatientClientId                 as ClientId,
                              Client.Name                         as Client,
                              Unit.Id                             as UnitId,
                              Unit.Code                           as Unit,
                              M2MOBI.Position                     as M2MOrderBillingPosition,
                              M2MOBI.BillTypeId                      as BillTypeId,
                              M2MOBI.BillTypeName                            as BillType,
                              M2MOBI.PayerId                         as PayerId,
                              M2MOBI.PayerName                             as Payer,
                              Ord.Priority                        as Priority,
                              Ord.CollectedById                   as CollectedById,
                              Emp.LastName + ', ' + Emp.FirstName as CollectedBy,
                              M2MOBI.InsuranceId                     as InsuranceId,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName)
                               FROM M2MOrderTest
                                        INNER JOIN
                                    Tests ON M2MOrderTest.TestId = Tests.Id
                               WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                               Group by M2MOrderTest.OrderId)     as TestNames,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagOrders
                                        INNER JOIN
                                    Tags T on TagOrders.Tag_Id = T.Id
                               WHERE (TagOrders.Order_Id = Ord.Id)
                               Group by TagOrders.Order_Id)       as Tags,
                              (Select STRING_AGG(cast(BD.Code as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY BD.Code)
                               FROM M2MBillingDiagnosisOrder
                                        INNER JOIN
                                    BillingDiagnosis BD on M2MBillingDiagnosisOrder.DiagnosisId = BD.Id
                               WHERE (M2MBillingDiagnosisOrder.OrderId = Ord.Id)
                               Group by M2MBillingDiagnosisOrder.OrderId)     as DiagnosisCodes,
                              (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM OrderPhysicians
                                        INNER JOIN
                                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
                               WHERE (OrderPhysicians.Order_Id = Ord.Id)
                               Group by OrderPhysicians.Order_Id)     as OrderingPhysicians,
                              (Select STRING_AGG(cast((BillingAditionalFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingAditionalFees.Name)
								FROM            M2MBillingAditionalFeeOrder INNER JOIN
								  BillingAditionalFees ON M2MBillingAditionalFeeOrder.AditionalFeeId = BillingAditionalFees.Id
						        WHERE (M2MBillingAditionalFeeOrder.OrderId = Ord.Id)
									 Group by M2MBillingAditionalFeeOrder.OrderId)     as AditionalFee,
                              (Select STRING_AGG(cast((BillingTravelFees.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY BillingTravelFees.Name)
										FROM M2MBillingTravelFeeOrder INNER JOIN
																 BillingTravelFees ON M2MBillingTravelFeeOrder.TravelFeeId = BillingTravelFees.Id
																WHERE (M2MBillingTravelFeeOrder.OrderId = Ord.Id)
																 Group by M2MBillingTravelFeeOrder.OrderId)     as TravelFee,
                M2MOBI1.PayerName						 as Payer2,
				M2MOBI2.PayerName						 as Payer3,
				M2MOBI1.InsuranceId                      as InsuranceId2,
				M2MOBI2.InsuranceId                      as InsuranceId3,
				Patient.Phone							 as PatientPhone

                from Orders Ord
                         inner join Patients Patient on Ord.PatientId = Patient.Id
                         inner join Clients Client on Ord.PatientClientId = Client.Id
                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                         left join Units Unit on Room.UnitId = Unit.Id
                         left join (SELECT   M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
											BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
										FROM  M2MOrderBillingInformation INNER JOIN
																 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
																 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
																 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
										WHERE (M2MOrderBillingInformation.Position = 0)) as M2MOBI on Ord.Id = M2MOBI.OrderId
                         left join (SELECT  M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
											BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
										FROM  M2MOrderBillingInformation INNER JOIN
																 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
																 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
																 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
										WHERE (M2MOrderBillingInformation.Position = 1)) as M2MOBI1 on Ord.Id = M2MOBI1.OrderId
                         left join (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId, PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId,
											BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
										FROM  M2MOrderBillingInformation INNER JOIN
																 PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id INNER JOIN
																 BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id LEFT OUTER JOIN
																 BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
										WHERE (M2MOrderBillingInformation.Position = 2)) as M2MOBI2 on Ord.Id = M2MOBI2.OrderId

                         left join Employees Emp on Emp.Id = Ord.CollectedById
                         left join Cities C on Ord.PatientCityId = C.Id
                         left join States S on Ord.PatientStateId = S.Id
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id");
            
            // Runs last, after vwBillingOrders has been restored, and removes the view created by
            // the first statement in Up. Because the ALTER above does not reference vwWebOrders,
            // this step could run first without error. After the drop, any query or mapped entity
            // that reads vwWebOrders fails until the migration is applied again.
            Sql("DROP VIEW vwWebOrders");

        }
    }
}
