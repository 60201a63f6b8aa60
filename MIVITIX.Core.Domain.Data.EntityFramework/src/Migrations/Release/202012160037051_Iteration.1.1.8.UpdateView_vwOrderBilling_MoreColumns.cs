/*
 * Redefines the SQL Server view dbo.vwBillingOrders through raw SQL passed to DbMigration.Sql. The
 * view joins each order with its patient, client, room, unit, billing, collector and address
 * lookups. Up widens the view with the second and third billing payers and their insurance ids,
 * the patient's phone, and aggregated additional-fee and travel-fee names. Down puts back the
 * narrower definition. Both methods issue ALTER VIEW, so the view must already exist when either
 * of them runs.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118UpdateView_vwOrderBilling_MoreColumns : DbMigration
    {
        /// <summary>
        /// Rows come only from orders that have a matching patient and client, because those two
        /// joins are inner joins. Billing data comes from three copies of one derived table,
        /// filtered to Position 0, 1 and 2. Position 0 feeds BillTypeId, BillType, PayerId, Payer
        /// and InsuranceId, position 1 feeds Payer2 and InsuranceId2, and position 2 feeds Payer3
        /// and InsuranceId3. Position 0 is no longer limited to orders whose BillingInfoType is 0.
        /// An order with BillingInfoType 1 and a position-0 billing row now shows its payer where
        /// the earlier view gave NULL.
        /// </summary>
        public override void Up()
        {
            // Each list column is a correlated subquery per order. It joins a link table to its
            // lookup table and applies STRING_AGG, sorted by the joined text. With no linked rows
            // the subquery yields no row, so the column is NULL. Values are cast to NVARCHAR(MAX)
            // so the aggregate isn't capped at the non-max string length. Only tests linked at
            // Level 0 are listed. Physician names already contain ', ', so physicians and fees are
            // joined with '; ', giving for example 'LastA, FirstA; LastB, FirstB'. Inside each
            // billing derived table a missing bill type drops the billing row, while a missing
            // payer only leaves PayerName NULL. The false argument keeps the statement inside the
            // migration's transaction.
            Sql(
                @"ALTER view [dbo].[vwBillingOrders] as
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
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id
                GO",false);
        }
        
        /// <summary>
        /// Restores the definition that has no fee lists, no second or third payer or insurance id,
        /// and no patient phone. The position-0 billing row is picked by a subquery that also
        /// requires Orders.BillingInfoType = 0. Orders with any other BillingInfoType therefore get
        /// NULL bill type, payer and insurance id. Billing information, bill type and payer are
        /// then left-joined one by one. A billing row whose bill type has no match still shows its
        /// payer, whereas Up's inner join would drop that row.
        /// </summary>
        public override void Down()
        {
            // The STRING_AGG columns for tests, tags, diagnosis codes and ordering physicians
            // match those in Up, so rolling back leaves their values unchanged. CollectedBy joins
            // last and first name with ', '. When no employee matches, the left join supplies NULL
            // parts, and under SQL Server's default null concatenation the whole value is NULL. As
            // in Up, the false argument runs the statement inside the migration transaction.
            Sql(
                @"ALTER view [dbo].[vwBillingOrders] as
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
                              PBI.BillTypeId                      as BillTypeId,
                              BBT.Name                            as BillType,
                              PBI.PayerId                         as PayerId,
                              BP.Name                             as Payer,
                              Ord.Priority                        as Priority,
                              Ord.CollectedById                   as CollectedById,
                              Emp.LastName + ', ' + Emp.FirstName as CollectedBy,
                              PBI.InsuranceId                     as InsuranceId,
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
                               Group by OrderPhysicians.Order_Id)     as OrderingPhysicians
                from Orders Ord
                         inner join Patients Patient on Ord.PatientId = Patient.Id
                         inner join Clients Client on Ord.PatientClientId = Client.Id
                         left join Rooms Room on Ord.PatientRoomId = Room.Id
                         left join Units Unit on Room.UnitId = Unit.Id
                         left join (Select OrderId, BillingId, Position
                                    from M2MOrderBillingInformation
                                             inner join Orders on M2MOrderBillingInformation.OrderId = Orders.Id
                                    Where M2MOrderBillingInformation.Position = 0
                                      and Orders.BillingInfoType = 0) as M2MOBI on Ord.Id = M2MOBI.OrderId
                         left join PatientBillingInformations PBI on M2MOBI.BillingId = PBI.Id
                         left join BillingBillTypes BBT on PBI.BillTypeId = BBT.Id
                         left join BillingPayers BP on PBI.PayerId = BP.Id
                         left join Employees Emp on Emp.Id = Ord.CollectedById
                         left join Cities C on Ord.PatientCityId = C.Id
                         left join States S on Ord.PatientStateId = S.Id
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id
                GO",false);
        }
    }
}
