namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EntityFramework.Migrations", "6.2.0-61023")]
    public sealed class Iteration118AddView_vwOrders : DbMigration, System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata
    {
        public override void Up()
        {
            Sql(@"CREATE view [dbo].[vwOrders] as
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
                               Group by OrderPhysicians.Order_Id)     as OrderPhysicians

                                            from Orders Ord inner join Patients Patient on Ord.PatientId = Patient.Id
							                                inner join Clients Client on Ord.PatientClientId = Client.Id
                                            left join Rooms Room on Ord.PatientRoomId = Room.Id
                                            left join Units Unit on Room.UnitId = Unit.Id
                                            left join Employees Emp on Emp.Id = Ord.CollectedById
                                            left join Cities C on Ord.PatientCityId = C.Id
                                            left join States S on Ord.PatientStateId = S.Id
                                            left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id
GO");
        }
        
        public override void Down()
        {
            Sql("DROP VIEW [dbo].[vwOrders]");
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Id
        {
            get { return "202011130320250_Iteration.1.1.8.AddView_vwOrders"; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Source
        {
            get { return null; }
        }
        
        string System.Data.Entity.Migrations.Infrastructure.IMigrationMetadata.Target
        {
            get { return Resources.GetString("Target"); }
        }
        
        private readonly global::System.Resources.ResourceManager Resources = new global::System.Resources.ResourceManager(typeof(Iteration118AddView_vwOrders));
    }
}
