/*
 * Redefines the SQL Server views vwOrders and vwRequisitions so that each row also exposes
 * EligibilityCheckStatus, the status from the most recent eligibility log entry for that order or
 * requisition. Up and Down each send two CREATE OR ALTER VIEW statements through DbMigration.Sql,
 * so neither direction depends on whether a view already exists. Down sends the same definitions
 * without the eligibility join and column. Neither view references the other, so the two
 * statements in each method do not depend on each other's order. The generated half of this
 * partial class supplies the migration Id and the Target resource.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddField_Views_EligibilityCheckStatus : DbMigration
    {
        /// <summary>
        /// Both views are built the same way. The base table is inner-joined to Patients and
        /// Clients, so a row whose patient or client row is missing drops out of the view entirely.
        /// Rooms, units, employees, cities, states, zip codes and the related entry are left-joined
        /// and only produce NULL columns when missing. Each list column is a correlated STRING_AGG
        /// subquery grouped by the parent key. With no linked rows that subquery returns no row, so
        /// the column is NULL rather than an empty string. The strings are interpolated verbatim
        /// literals with no placeholders, so any brace added to the SQL would have to be doubled.
        /// </summary>
        public override void Up()
        {
            // UnitId and Unit prefer the unit stored on the order. If PatientUnitId is 5, both
            // come from unit 5 through oUnit. If it is NULL and the order's room belongs to unit
            // 3, both come from unit 3. With neither, both are NULL. CollectedBy uses
            // ExternalCollectedby unless it is NULL or empty, and otherwise falls back to the
            // employee's 'Last, First'. TestNames lists only Level 0 tests, and TestCancelled is 1
            // when any linked test row has Cancelled = 1. EligibilityCheckStatus takes its name
            // from the derived table's alias. ROW_NUMBER ranks each order's logs with the newest
            // CreatedDate first, and only RN = 1 joins, so logs at 10:00 and 11:00 yield the 11:00
            // status.
            Sql($@"CREATE OR ALTER view [dbo].[vwOrders] as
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
                              CASE WHEN Ord.ExternalCollectedby IS NULL  OR Ord.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Ord.ExternalCollectedby  END  as CollectedBy,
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
							   Requisitions.CodeValue as RequisitionCode,
                               Patient.Code as PatientCode,
							   OrderEligibilityLogs.EligibilityCheckStatus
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
											left join
												(
													SELECT 
														OrderId,
														Status AS EligibilityCheckStatus,
														ROW_NUMBER() OVER (PARTITION BY OrderId ORDER BY CreatedDate DESC) AS RN
													FROM 
														OrderEligibilityLogs
												) OrderEligibilityLogs ON Ord.Id = OrderEligibilityLogs.OrderId AND OrderEligibilityLogs.RN = 1");

            // Mirrors vwOrders for requisitions. It uses RequisitionTests, TagRequisitions,
            // RequisitionCancellationReasons and RequisitionPhysicians in place of the order link
            // tables, and takes OrderCode from the order named by RelatedEntryId. It has no
            // billing status, pending-results, waived-charges, rebilling-level or TestCancelled
            // columns. The latest status comes from RequisitionEligibilityLogs, ranked per
            // RequisitionId by CreatedDate descending. A requisition with no log rows keeps a NULL
            // status through the left join, and at most one log row is joined per requisition
            // because only RN = 1 matches. When two logs share the newest CreatedDate, the query
            // does not determine which of them ranks first.
            Sql($@"CREATE OR ALTER view [dbo].[vwRequisitions] as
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
                              CASE WHEN Req.ExternalCollectedby IS NULL  OR Req.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Req.ExternalCollectedby  END  as CollectedBy,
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
							   Orders.CodeValue as OrderCode,
                               Patient.Code as PatientCode ,
							   RequisitionEligibilityLogs.EligibilityCheckStatus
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
											left join
												(
													SELECT 
														RequisitionId,
														Status AS EligibilityCheckStatus,
														ROW_NUMBER() OVER (PARTITION BY RequisitionId ORDER BY CreatedDate DESC) AS RN
													FROM 
														RequisitionEligibilityLogs
												) RequisitionEligibilityLogs ON Req.Id = RequisitionEligibilityLogs.RequisitionId AND RequisitionEligibilityLogs.RN = 1");
        }
        
        /// <summary>
        /// Rolls back by recreating both views without this migration's addition. Every other
        /// column, join and subquery stays as it is in Up; only the eligibility derived table and
        /// the EligibilityCheckStatus column are removed. After Down, any query that selects
        /// EligibilityCheckStatus from either view fails with an invalid column name. The
        /// eligibility log tables themselves are left untouched.
        /// </summary>
        public override void Down()
        {
            // Restores vwOrders with its select list ending at PatientCode and its joins ending at
            // Requisitions. The trailing line break inside the literal only adds whitespace to the
            // stored view text. The definition still reads BillingStatus, HasPendingResults,
            // HasWaivedCharges and RebillingLevel from Orders and Cancelled from M2MOrderTest, so
            // those columns must exist when Down runs.
            Sql($@"CREATE OR ALTER view [dbo].[vwOrders] as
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
                              CASE WHEN Ord.ExternalCollectedby IS NULL  OR Ord.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Ord.ExternalCollectedby  END  as CollectedBy,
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
							   Requisitions.CodeValue as RequisitionCode,
                               Patient.Code as PatientCode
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
");

            // Restores vwRequisitions with its select list ending at PatientCode. It keeps the
            // left join to Orders through RelatedEntryId for OrderCode but no longer reads
            // RequisitionEligibilityLogs at all.
            Sql($@"CREATE OR ALTER view [dbo].[vwRequisitions] as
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
                              CASE WHEN Req.ExternalCollectedby IS NULL  OR Req.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Req.ExternalCollectedby  END  as CollectedBy,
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
							   Orders.CodeValue as OrderCode,
                               Patient.Code as PatientCode 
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
                        ");
        }
    }
}
