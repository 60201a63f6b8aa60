/*
 * Defines the SQL Server view vwToxicologyOrders, which returns one row per order that has at
 * least one test whose Type is 64 or 128. Each row flattens the order's patient, client, room,
 * unit, collector and address lookups into plain columns. Related lists such as tags, cancellation
 * reasons, test names, client employees, physicians and medications are folded into delimited text
 * columns. Up creates the view with raw SQL, and Down drops it by the same name, so any rename
 * must be made in both.
 */
using System.Data.Entity.Migrations;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    public partial class Iteration118AddedView_vwToxicologyOrder : DbMigration
    {
        /// <summary>
        /// The closing WHERE uses IN over a join of Orders, M2MOrderTest and Tests, so an order
        /// with several matching tests still appears only once. The view is created without
        /// SCHEMABINDING, so later changes to the columns it reads are not blocked and only show up
        /// as errors when the view is queried.
        /// </summary>
        public override void Up()
        {
            // Patients and Clients are inner joins, so an order missing either row is left out.
            // The other joins are left joins that give NULL when absent, and Unit is reached only
            // through the room. CollectedBy uses ExternalCollectedby unless it is NULL or empty,
            // otherwise "Last, First" of the employee. Each STRING_AGG subquery yields NULL when
            // it finds no rows; tags Urgent and Fasting give "Fasting, Urgent". TestNames keeps
            // Level 0 rows only, Employees follows the client, and PatientMedications follows the
            // patient. Casting to NVARCHAR(MAX) avoids the 8000-byte aggregate limit.
            Sql(@"CREATE  view [dbo].[vwToxicologyOrders] as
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
                              Unit.Id as UnitId,
                              Unit.Code as Unit,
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
			                   (Select STRING_AGG(cast((MED.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY MED.Name)
                               FROM M2MMedicationOrder
                                        INNER JOIN
                                    Medications MED on M2MMedicationOrder.MedicationId = MED.Id
                               WHERE (M2MMedicationOrder.OrderId = Ord.Id)
                               Group by M2MMedicationOrder.OrderId)     as Medications,
  			                   (Select STRING_AGG(cast((MED.Name) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY MED.Name)
                               FROM M2MPatientMedication
                                        INNER JOIN
                                    Medications MED on M2MPatientMedication.MedicationId = MED.Id
                               WHERE (M2MPatientMedication.PatientId = Ord.PatientId)
                               Group by M2MPatientMedication.PatientId)     as PatientMedications

                                            from Orders Ord inner join Patients Patient on Ord.PatientId = Patient.Id
										    inner join Clients Client on Ord.PatientClientId = Client.Id
                                            left join Rooms Room on Ord.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Ord.CollectedById
                                            left join Cities C on Ord.PatientCityId = C.Id
                                            left join States S on Ord.PatientStateId = S.Id
                                            left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id
                              Where Ord.Id in (Select Orders.Id From Orders Inner Join M2MOrderTest ON Orders.Id = M2MOrderTest.OrderId inner join Tests ON M2MOrderTest.TestId = Tests.Id
							                    Where Tests.Type = 64 OR Tests.Type = 128)
                            GO");
        }
        
        /// <summary>
        /// Down removes only the view; the tables it reads are left untouched.
        /// </summary>
        public override void Down()
        {
            // The name carries a trailing s, matching the CREATE statement in Up rather than the
            // migration's class name.
            Sql(@"DROP view [dbo].[vwToxicologyOrders]");
        }
    }
}
