/*
 * Creates a read view that flattens each requisition with its patient, client, location and
 * collector names. It also adds comma- or semicolon-joined lists of its tags, cancellation
 * reasons, top-level tests, the client's employees and its physicians. Down drops the view. Up
 * uses CREATE VIEW, so it fails if a view of that name already exists, and Down's DROP VIEW fails
 * if none exists.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddView_vwRequisitions : DbMigration
    {
        /// <summary>
        /// Requisitions whose patient or client row is missing are left out of the view, because
        /// those two tables are inner-joined. Room, unit, collector, city, state and zip code are
        /// left-joined, so a missing match only leaves that column NULL.
        /// </summary>
        public override void Up()
        {
            // CollectedBy prefers the free-text ExternalCollectedby. Both a NULL and an empty
            // string in that column fall through to the joined employee's last name, comma and
            // first name. TestNames counts only tests at Level 0. Employees is keyed by the
            // requisition's client, not by the requisition itself, so every requisition for one
            // client shows the same list. Each list is a correlated subquery grouped by its key
            // and returns at most one row, so a requisition with nothing linked shows NULL in that
            // column. Casting to nvarchar(MAX) keeps STRING_AGG from stopping at the 8000-byte cap
            // on non-MAX inputs.
            Sql(@"CREATE VIEW [dbo].[vwRequisitions] AS
                       SELECT Req.Id as Id,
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
                              Unit.Id as UnitId,
                              Unit.Code as Unit,
                              Req.Priority as Priority,
                              Req.CollectedById as CollectedById,
                              CASE WHEN Req.ExternalCollectedby iS NULL  OR Req.ExternalCollectedby = '' THEN   Emp.LastName + ', ' + Emp.FirstName ELSE Req.ExternalCollectedby  END  as CollectedBy,
							  Req.Fasting as Fasting,
                              (Select STRING_AGG(cast(T.Name as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name) 
                               FROM TagRequisitions
                                        INNER JOIN
                                    Tags T on TagRequisitions.Tag_Id = T.Id
                               WHERE (TagRequisitions.Requisition_Id = Req.Id)
                               Group by TagRequisitions.Requisition_Id)as Tags,
							   (Select STRING_AGG(cast(T.Name as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name) 
                               FROM RequisitionCancellationReasons
                                        INNER JOIN
                                    CancellationReasons T on RequisitionCancellationReasons.CancellationReason_Id = T.Id
                               WHERE (RequisitionCancellationReasons.Requisition_Id = Req.Id)
                               Group by RequisitionCancellationReasons.Requisition_Id)as CancellationReasons,
                              (Select STRING_AGG(cast(Tests.ShortName as nvarchar(MAX)), ', ') WITHIN GROUP(ORDER BY Tests.ShortName) 
	                               FROM RequisitionTests
                                        INNER JOIN
                                    Tests ON RequisitionTests.TestId = Tests.Id
                               WHERE(RequisitionTests.RequisitionId = Req.Id and RequisitionTests.Level = 0)
                               Group by RequisitionTests.RequisitionId) as TestNames,
                              (Select STRING_AGG(cast(T.LastName +', '+ T.FirstName as nvarchar(MAX)), '; ') WITHIN GROUP (ORDER BY T.LastName +', '+ T.FirstName ) 
                               FROM M2MClientEmployee
                                        INNER JOIN
                                    Employees T on M2MClientEmployee.EmployeeId = T.Id
                               WHERE (M2MClientEmployee.ClientId = Req.PatientClientId)
                               Group by M2MClientEmployee.ClientId)as Employees,
							   (Select STRING_AGG(cast((PHY.LastName + ', ' + PHY.FirstName) as NVARCHAR(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName + ', ' + PHY.FirstName)
                               FROM RequisitionPhysicians
                                        INNER JOIN
                                    Physicians PHY on RequisitionPhysicians.Physician_Id = PHY.Id
                               WHERE (RequisitionPhysicians.Requisition_Id = Req.Id)
                               Group by RequisitionPhysicians.Requisition_Id)as RequisitionPhysicians

                                            from Requisitions Req inner join Patients Patient on Req.PatientId = Patient.Id
											inner join Clients Client on Req.PatientClientId = Client.Id
                                            left join Rooms Room on Req.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Req.CollectedById
                                            left join Cities C on Req.PatientCityId = C.Id
                                            left join States S on Req.PatientStateId = S.Id
                                            left join ZipCodes ZC on Req.PatientZipCodeId = ZC.Id
                        GO
                        ");
        }
        
        /// <summary>
        /// Down removes the view entirely, because Up created it rather than altering an earlier
        /// definition.
        /// </summary>
        public override void Down()
        {
            // Anything still selecting from vwRequisitions fails once this has run.
            Sql(@"DROP VIEW [dbo].[vwRequisitions]");
        }
    }
}
