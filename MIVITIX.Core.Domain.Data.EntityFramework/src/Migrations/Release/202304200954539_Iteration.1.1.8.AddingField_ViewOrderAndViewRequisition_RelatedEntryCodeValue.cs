/*
 * Redefines the SQL Server views vwOrders and vwRequisitions so that each row also shows the id
 * and code of its related entry of the other kind. Up replaces both view bodies with raw SQL. It
 * adds RelatedEntryId and RequisitionCode to the order view, and RelatedEntryId and OrderCode to
 * the requisition view, each taken through a left join on RelatedEntryId. Down writes back the
 * same bodies without those columns. Each view reads the base Orders and Requisitions tables
 * rather than the other view, so within a method the two statements do not depend on each other's
 * order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118AddingField_ViewOrderAndViewRequisition_RelatedEntryCodeValue : DbMigration
    {
        /// <summary>
        /// Views hold no rows of their own, so only definitions change and no data is moved. The
        /// SQL uses STRING_AGG with WITHIN GROUP, which SQL Server has from 2017, and CREATE OR
        /// ALTER, which it has from 2016 SP1, so an older server rejects the first statement. The
        /// new columns sit at the end of each select list, after TestCancelled and
        /// RequisitionPhysicians. The earlier column names and their order therefore stay exactly
        /// as Down writes them.
        /// </summary>
        public override void Up()
        {
            // CREATE OR ALTER works whether or not vwOrders already exists. The inner joins to
            // Patients and Clients drop any order without a matching patient or client. Every
            // other join is a left join, so a missing lookup gives NULL. UnitId and Unit prefer
            // the order's own PatientUnitId: with PatientUnitId 7 both come from unit 7, and with
            // it NULL and a room in unit 3 they come from unit 3. CollectedBy is
            // ExternalCollectedby unless that is NULL or empty. Otherwise it is the collecting
            // employee's 'LastName, FirstName'. The new RequisitionCode is NULL when
            // RelatedEntryId is NULL or matches no requisition.
            Sql(@"CREATE OR ALTER view [dbo].[vwOrders] as
                       select Ord.Id as Id,
                              Ord.Active as Active,
                              Ord.CreatedDate as CreatedDate,
                              Ord.LastModifiedDate as LastModifiedDate,
                              Ord.RowVersion as RowVersion,
                              Ord.CodeValue as Code,
                              Ord.OrderDate as OrderDate,
                              Ord.CollectionDate as CollectionDate,
                              Ord.ReceivedDate as ReceivedDate,
                              Ord.BillingInfoType as BillTo,
                              Ord.Status as Status,
                              Ord.BillingStatus as OrderBillingStatus,
                              Ord.OrderstatusJob as OrderStatusJob,
                              Ord.PatientId as PatientId,
                              Ord.PatientLastName as PatientLastName,
                              Ord.PatientMiddleName as PatientMiddleName,
                              Ord.PatientFirstName as PatientFirstName,
                              Ord.PatientAddress as PatientAddress,
                              Ord.PatientCityId as PatientCityId,
                              C.Name as PatientCity,
                              Ord.PatientStateId as PatientStateId,
                              S.Name as PatientState,
                              Ord.PatientZipCodeId as PatientZipCodeId,
                              ZC.Code as PatientZipCode,
                              Ord.PatientZipCodeExtra as PatientZipCodeExtra,
                              Ord.PatientGender as PatientGender,
                              Patient.BirthDate as PatientBirthDate,
                              Ord.PatientBed as Bed,
                              Room.Name as Room,
                              Ord.PatientClientId as ClientId,
                              Client.Name as Client,
							  CASE WHEN Ord.PatientUnitId IS NOT NULL THEN Ord.PatientUnitId ELSE Unit.Id end as UnitId,
							  CASE WHEN Ord.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code end as Unit,
                              Ord.Priority as Priority,
                              Ord.CollectedById as CollectedById,
							  Ord.HasPendingResults as HasPendingResults,
							  Ord.HasWaivedCharges as HasWaivedCharges,
							  Ord.RebillingLevel as RebillingLevel,
                              CASE WHEN Ord.ExternalCollectedby iS NULL  OR Ord.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Ord.ExternalCollectedby  END  as CollectedBy,
							  Ord.Fasting as Fasting,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagOrders
                                        INNER JOIN
                                    Tags T on TagOrders.Tag_Id = T.Id
                               WHERE (TagOrders.Order_Id = Ord.Id)
                               Group by TagOrders.Order_Id)       as Tags,
							   (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM OrderCancellationReasons
                                        INNER JOIN
                                    CancellationReasons T on OrderCancellationReasons.CancellationReason_Id = T.Id
                               WHERE (OrderCancellationReasons.Order_Id = Ord.Id)
                               Group by OrderCancellationReasons.Order_Id)       as CancellationReasons,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP(ORDER BY Tests.ShortName)
	                               FROM M2MOrderTest
                                        INNER JOIN
                                    Tests ON M2MOrderTest.TestId = Tests.Id
                               WHERE(M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                               Group by M2MOrderTest.OrderId) as TestNames,
                              (Select STRING_AGG(cast(T.LastName +', '+ T.FirstName as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY T.LastName +', '+ T.FirstName )
                               FROM M2MClientEmployee
                                        INNER JOIN
                                    Employees T on M2MClientEmployee.EmployeeId = T.Id
                               WHERE (M2MClientEmployee.ClientId = Ord.PatientClientId)
                               Group by M2MClientEmployee.ClientId)       as Employees,
							   (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM OrderPhysicians
                                        INNER JOIN
                                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
                               WHERE (OrderPhysicians.Order_Id = Ord.Id)
                               Group by OrderPhysicians.Order_Id)     as OrderPhysicians,
							   CAST(CASE WHEN Exists(Select 1 From M2MOrderTest WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Cancelled = 1)) THEN 1 ELSE 0 END AS BIT) as TestCancelled,
                               Ord.RelatedEntryId as RelatedEntryId,
							   Requisitions.CodeValue as RequisitionCode
                                            from Orders Ord inner join Patients Patient on Ord.PatientId = Patient.Id
										inner join Clients Client on Ord.PatientClientId = Client.Id
                                            left join Rooms Room on Ord.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Ord.CollectedById
                                            left join Cities C on Ord.PatientCityId = C.Id
                                            left join States S on Ord.PatientStateId = S.Id
                                            left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id
										left join Units oUnit on Ord.PatientUnitId = oUnit.Id
                                            left join Requisitions on Ord.RelatedEntryId = Requisitions.Id
GO");

// Plain ALTER needs vwRequisitions to exist already, unlike the CREATE OR ALTER used for vwOrders.
// Joins and CASE columns follow vwOrders, using TagRequisitions, RequisitionTests and the other
// requisition tables. It has no billing-status, pending-result, waived-charge, rebilling or
// TestCancelled columns. Each STRING_AGG subquery is tied to the current row and yields NULL when
// it finds nothing. Values are cast to NVARCHAR(MAX) so a long list is not capped at 8000 bytes.
// Tags, reasons and tests are joined with ', ', while people, written 'Last, First', are joined
// with '; ' to keep entries apart. TestNames keeps only Level 0 tests.
Sql(@"ALTER view [dbo].[vwRequisitions] as
                       select Req.Id as Id,
                              Req.Active as Active,
                              Req.CreatedDate as CreatedDate,
                              Req.LastModifiedDate as LastModifiedDate,
                              Req.RowVersion as RowVersion,
                              Req.CodeValue as Code,
                              Req.OrderDate as OrderDate,
                              Req.CollectionDate as CollectionDate,
                              Req.ReceivedDate as ReceivedDate,
                              Req.BillingInfoType as BillTo,
                              Req.Status as Status,
                              Req.RequisitionstatusJob as RequisitionStatusJob,
                              Req.PatientId as PatientId,
                              Req.PatientLastName as PatientLastName,
                              Req.PatientMiddleName as PatientMiddleName,
                              Req.PatientFirstName as PatientFirstName,
                              Req.PatientAddress as PatientAddress,
                              Req.PatientCityId as PatientCityId,
                              C.Name as PatientCity,
                              Req.PatientStateId as PatientStateId,
                              S.Name as PatientState,
                              Req.PatientZipCodeId as PatientZipCodeId,
                              ZC.Code as PatientZipCode,
                              Req.PatientZipCodeExtra as PatientZipCodeExtra,
                              Req.PatientGender as PatientGender,
                              Patient.BirthDate as PatientBirthDate,
                              Req.PatientBed as Bed,
                              Room.Name as Room,
                              Req.PatientClientId as ClientId,
                              Client.Name as Client,
							  CASE WHEN Req.PatientUnitId IS NOT NULL THEN Req.PatientUnitId ELSE Unit.Id end as UnitId,
							  CASE WHEN Req.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code end as Unit,
                              Req.Priority as Priority,
                              Req.CollectedById as CollectedById,
                              CASE WHEN Req.ExternalCollectedby iS NULL  OR Req.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Req.ExternalCollectedby  END  as CollectedBy,
							  Req.Fasting as Fasting,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagRequisitions
                                        INNER JOIN
                                    Tags T on TagRequisitions.Tag_Id = T.Id
                               WHERE (TagRequisitions.Requisition_Id = Req.Id)
                               Group by TagRequisitions.Requisition_Id)       as Tags,
							   (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM RequisitionCancellationReasons
                                        INNER JOIN
                                    CancellationReasons T on RequisitionCancellationReasons.CancellationReason_Id = T.Id
                               WHERE (RequisitionCancellationReasons.Requisition_Id = Req.Id)
                               Group by RequisitionCancellationReasons.Requisition_Id)       as CancellationReasons,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP(ORDER BY Tests.ShortName)
	                               FROM RequisitionTests
                                        INNER JOIN
                                    Tests ON RequisitionTests.TestId = Tests.Id
                               WHERE(RequisitionTests.RequisitionId = Req.Id and RequisitionTests.Level = 0)
                               Group by RequisitionTests.RequisitionId) as TestNames,
                              (Select STRING_AGG(cast(T.LastName +', '+ T.FirstName as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY T.LastName +', '+ T.FirstName )
                               FROM M2MClientEmployee
                                        INNER JOIN
                                    Employees T on M2MClientEmployee.EmployeeId = T.Id
                               WHERE (M2MClientEmployee.ClientId = Req.PatientClientId)
                               Group by M2MClientEmployee.ClientId)       as Employees,
							   (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM RequisitionPhysicians
                                        INNER JOIN
                                    Physicians PHY on RequisitionPhysicians.Physician_Id = PHY.Id
                               WHERE (RequisitionPhysicians.Requisition_Id = Req.Id)
                               Group by RequisitionPhysicians.Requisition_Id)     as RequisitionPhysicians,
                               Req.RelatedEntryId as RelatedEntryId,
							   Orders.CodeValue as OrderCode
                                            from Requisitions Req inner join Patients Patient on Req.PatientId = Patient.Id
										inner join Clients Client on Req.PatientClientId = Client.Id
                                            left join Rooms Room on Req.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Req.CollectedById
                                            left join Cities C on Req.PatientCityId = C.Id
                                            left join States S on Req.PatientStateId = S.Id
                                            left join ZipCodes ZC on Req.PatientZipCodeId = ZC.Id
										left join Units oUnit on Req.PatientUnitId = oUnit.Id
                                            left join Orders on Req.RelatedEntryId = Orders.Id
                        GO");
        }
        
        /// <summary>
        /// Puts both views back to their bodies without RelatedEntryId, RequisitionCode and
        /// OrderCode. Any query or mapping still selecting those columns fails once Down has run.
        /// The views store nothing, so rolling back loses no data.
        /// </summary>
        public override void Down()
        {
// This is the Up body of vwOrders without the last two columns and the Requisitions join, so
// TestCancelled closes the select list. TestCancelled is a bit that is 1 when any M2MOrderTest row
// of the order has Cancelled = 1. It is 0 otherwise, including for an order with no tests. In all
// four view bodies here, Employees lists every employee linked through M2MClientEmployee to the
// patient's client, not to the order itself.
Sql(@"CREATE OR ALTER view [dbo].[vwOrders] as
                       select Ord.Id as Id,
                              Ord.Active as Active,
                              Ord.CreatedDate as CreatedDate,
                              Ord.LastModifiedDate as LastModifiedDate,
                              Ord.RowVersion as RowVersion,
                              Ord.CodeValue as Code,
                              Ord.OrderDate as OrderDate,
                              Ord.CollectionDate as CollectionDate,
                              Ord.ReceivedDate as ReceivedDate,
                              Ord.BillingInfoType as BillTo,
                              Ord.Status as Status,
                              Ord.BillingStatus as OrderBillingStatus,
                              Ord.OrderstatusJob as OrderStatusJob,
                              Ord.PatientId as PatientId,
                              Ord.PatientLastName as PatientLastName,
                              Ord.PatientMiddleName as PatientMiddleName,
                              Ord.PatientFirstName as PatientFirstName,
                              Ord.PatientAddress as PatientAddress,
                              Ord.PatientCityId as PatientCityId,
                              C.Name as PatientCity,
                              Ord.PatientStateId as PatientStateId,
                              S.Name as PatientState,
                              Ord.PatientZipCodeId as PatientZipCodeId,
                              ZC.Code as PatientZipCode,
                              Ord.PatientZipCodeExtra as PatientZipCodeExtra,
                              Ord.PatientGender as PatientGender,
                              Patient.BirthDate as PatientBirthDate,
                              Ord.PatientBed as Bed,
                              Room.Name as Room,
                              Ord.PatientClientId as ClientId,
                              Client.Name as Client,
							  CASE WHEN Ord.PatientUnitId IS NOT NULL THEN Ord.PatientUnitId ELSE Unit.Id end as UnitId,
							  CASE WHEN Ord.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code end as Unit,
                              Ord.Priority as Priority,
                              Ord.CollectedById as CollectedById,
							  Ord.HasPendingResults as HasPendingResults,
							  Ord.HasWaivedCharges as HasWaivedCharges,
							  Ord.RebillingLevel as RebillingLevel,
                              CASE WHEN Ord.ExternalCollectedby iS NULL  OR Ord.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Ord.ExternalCollectedby  END  as CollectedBy,
							  Ord.Fasting as Fasting,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagOrders
                                        INNER JOIN
                                    Tags T on TagOrders.Tag_Id = T.Id
                               WHERE (TagOrders.Order_Id = Ord.Id)
                               Group by TagOrders.Order_Id)       as Tags,
							   (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM OrderCancellationReasons
                                        INNER JOIN
                                    CancellationReasons T on OrderCancellationReasons.CancellationReason_Id = T.Id
                               WHERE (OrderCancellationReasons.Order_Id = Ord.Id)
                               Group by OrderCancellationReasons.Order_Id)       as CancellationReasons,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP(ORDER BY Tests.ShortName)
	                               FROM M2MOrderTest
                                        INNER JOIN
                                    Tests ON M2MOrderTest.TestId = Tests.Id
                               WHERE(M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                               Group by M2MOrderTest.OrderId) as TestNames,
                              (Select STRING_AGG(cast(T.LastName +', '+ T.FirstName as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY T.LastName +', '+ T.FirstName )
                               FROM M2MClientEmployee
                                        INNER JOIN
                                    Employees T on M2MClientEmployee.EmployeeId = T.Id
                               WHERE (M2MClientEmployee.ClientId = Ord.PatientClientId)
                               Group by M2MClientEmployee.ClientId)       as Employees,
							   (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM OrderPhysicians
                                        INNER JOIN
                                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
                               WHERE (OrderPhysicians.Order_Id = Ord.Id)
                               Group by OrderPhysicians.Order_Id)     as OrderPhysicians,
							   CAST(CASE WHEN Exists(Select 1 From M2MOrderTest WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Cancelled = 1)) THEN 1 ELSE 0 END AS BIT) as TestCancelled

                                            from Orders Ord inner join Patients Patient on Ord.PatientId = Patient.Id
										inner join Clients Client on Ord.PatientClientId = Client.Id
                                            left join Rooms Room on Ord.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Ord.CollectedById
                                            left join Cities C on Ord.PatientCityId = C.Id
                                            left join States S on Ord.PatientStateId = S.Id
                                            left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id
										left join Units oUnit on Ord.PatientUnitId = oUnit.Id
GO");

// This is the Up body of vwRequisitions without RelatedEntryId, OrderCode and the Orders join,
// ending at RequisitionPhysicians. It again uses plain ALTER and needs the view to exist, which
// holds after Up, since Up only altered it.
Sql(@"ALTER view [dbo].[vwRequisitions] as
                       select Req.Id as Id,
                              Req.Active as Active,
                              Req.CreatedDate as CreatedDate,
                              Req.LastModifiedDate as LastModifiedDate,
                              Req.RowVersion as RowVersion,
                              Req.CodeValue as Code,
                              Req.OrderDate as OrderDate,
                              Req.CollectionDate as CollectionDate,
                              Req.ReceivedDate as ReceivedDate,
                              Req.BillingInfoType as BillTo,
                              Req.Status as Status,
                              Req.RequisitionstatusJob as RequisitionStatusJob,
                              Req.PatientId as PatientId,
                              Req.PatientLastName as PatientLastName,
                              Req.PatientMiddleName as PatientMiddleName,
                              Req.PatientFirstName as PatientFirstName,
                              Req.PatientAddress as PatientAddress,
                              Req.PatientCityId as PatientCityId,
                              C.Name as PatientCity,
                              Req.PatientStateId as PatientStateId,
                              S.Name as PatientState,
                              Req.PatientZipCodeId as PatientZipCodeId,
                              ZC.Code as PatientZipCode,
                              Req.PatientZipCodeExtra as PatientZipCodeExtra,
                              Req.PatientGender as PatientGender,
                              Patient.BirthDate as PatientBirthDate,
                              Req.PatientBed as Bed,
                              Room.Name as Room,
                              Req.PatientClientId as ClientId,
                              Client.Name as Client,
							  CASE WHEN Req.PatientUnitId IS NOT NULL THEN Req.PatientUnitId ELSE Unit.Id end as UnitId,
							  CASE WHEN Req.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code end as Unit,
                              Req.Priority as Priority,
                              Req.CollectedById as CollectedById,
                              CASE WHEN Req.ExternalCollectedby iS NULL  OR Req.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Req.ExternalCollectedby  END  as CollectedBy,
							  Req.Fasting as Fasting,
                              (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM TagRequisitions
                                        INNER JOIN
                                    Tags T on TagRequisitions.Tag_Id = T.Id
                               WHERE (TagRequisitions.Requisition_Id = Req.Id)
                               Group by TagRequisitions.Requisition_Id)       as Tags,
							   (Select STRING_AGG(cast(T.Name as NVARCHAR(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name)
                               FROM RequisitionCancellationReasons
                                        INNER JOIN
                                    CancellationReasons T on RequisitionCancellationReasons.CancellationReason_Id = T.Id
                               WHERE (RequisitionCancellationReasons.Requisition_Id = Req.Id)
                               Group by RequisitionCancellationReasons.Requisition_Id)       as CancellationReasons,
                              (Select STRING_AGG(cast(Tests.ShortName as NVARCHAR(MAX)), ', ') WITHIN GROUP(ORDER BY Tests.ShortName)
	                               FROM RequisitionTests
                                        INNER JOIN
                                    Tests ON RequisitionTests.TestId = Tests.Id
                               WHERE(RequisitionTests.RequisitionId = Req.Id and RequisitionTests.Level = 0)
                               Group by RequisitionTests.RequisitionId) as TestNames,
                              (Select STRING_AGG(cast(T.LastName +', '+ T.FirstName as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY T.LastName +', '+ T.FirstName )
                               FROM M2MClientEmployee
                                        INNER JOIN
                                    Employees T on M2MClientEmployee.EmployeeId = T.Id
                               WHERE (M2MClientEmployee.ClientId = Req.PatientClientId)
                               Group by M2MClientEmployee.ClientId)       as Employees,
							   (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM RequisitionPhysicians
                                        INNER JOIN
                                    Physicians PHY on RequisitionPhysicians.Physician_Id = PHY.Id
                               WHERE (RequisitionPhysicians.Requisition_Id = Req.Id)
                               Group by RequisitionPhysicians.Requisition_Id)     as RequisitionPhysicians

                                            from Requisitions Req inner join Patients Patient on Req.PatientId = Patient.Id
										inner join Clients Client on Req.PatientClientId = Client.Id
                                            left join Rooms Room on Req.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Req.CollectedById
                                            left join Cities C on Req.PatientCityId = C.Id
                                            left join States S on Req.PatientStateId = S.Id
                                            left join ZipCodes ZC on Req.PatientZipCodeId = ZC.Id
										left join Units oUnit on Req.PatientUnitId = oUnit.Id
                        GO");
        }
    }
}
