namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.CodeDom.Compiler;
    using System.Data.Entity.Migrations;
    using System.Data.Entity.Migrations.Infrastructure;
    using System.Resources;
    
    [GeneratedCode("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddFields_PatientResponsability : DbMigration, IMigrationMetadata
    {
        private readonly ResourceManager Resources = new ResourceManager(typeof(Iteration118AddFields_PatientResponsability));
        
        public override void Up()
        {
            AddColumn("dbo.Orders", "PatientResponsability", c => c.Boolean(nullable: false, defaultValue: false));
            AddColumn("dbo.Charges", "Deductible", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.Charges", "CoIns", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.Charges", "CoPay", c => c.Decimal(nullable: false, precision: 18, scale: 2));
            AddColumn("dbo.Charges", "BillMode", c => c.Int(nullable: false));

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
                               FROM M2MBillingDiagnosisOrders
                                        INNER JOIN
                                    BillingDiagnosis BD on M2MBillingDiagnosisOrders.DiagnosisId = BD.Id
                               WHERE (M2MBillingDiagnosisOrders.OrderId = Ord.Id)
                               Group by M2MBillingDiagnosisOrders.OrderId)     as DiagnosisCodes,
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
				 Client.NPI                             as ClientNPI  ,
				 Ord.BillingSystemStatus                as BillingSystemStatus,
				 Ord.PatientResponsability              as PatientResponsability,
				 Patient.Code                           as PatientCode,
				 Client.Code                            as ClientCode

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
        
        public override void Down()
        {
            DropColumn("dbo.Charges", "BillMode");
            DropColumn("dbo.Charges", "CoPay");
            DropColumn("dbo.Charges", "CoIns");
            DropColumn("dbo.Charges", "Deductible");
            DropColumn("dbo.Orders", "PatientResponsability");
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
                               FROM M2MBillingDiagnosisOrders
                                        INNER JOIN
                                    BillingDiagnosis BD on M2MBillingDiagnosisOrders.DiagnosisId = BD.Id
                               WHERE (M2MBillingDiagnosisOrders.OrderId = Ord.Id)
                               Group by M2MBillingDiagnosisOrders.OrderId)     as DiagnosisCodes,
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
				 Client.NPI                             as ClientNPI  ,
				 Ord.BillingSystemStatus                as BillingSystemStatus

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
        
        string IMigrationMetadata.Id
        {
            get { return "202105280821147_Iteration.1.1.8.AddFields_PatientResponsability"; }
        }
        
        string IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
    }
}
