namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
        [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddField_WebAccess_vwWebOrders : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118AddField_WebAccess_vwWebOrders));

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202110211706157_Iteration.1.1.8.AddField_WebAccess_vwWebOrders"; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }

        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        public override void Up()
        {
            base.Sql(@"ALTER   view [dbo].[vwWebOrders] as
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
									Group By M2MOrderTest.OrderId)  CriticalMicrobiologyResults On CriticalMicrobiologyResults.OrderId = Ord.Id", false);
        }
        
        public override void Down()
        {
            base.Sql(@"ALTER   view [dbo].[vwWebOrders] as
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
									Group By M2MOrderTest.OrderId)  CriticalMicrobiologyResults On CriticalMicrobiologyResults.OrderId = Ord.Id", false);
        }
    }
}
