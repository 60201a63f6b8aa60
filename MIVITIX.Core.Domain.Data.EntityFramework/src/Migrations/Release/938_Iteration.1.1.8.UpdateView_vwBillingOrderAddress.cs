/*
 * Redefines the vwBillingOrders view so that each billing order row also carries the patient's
 * address, city, state, ZIP code and gender, and Down puts back the earlier definition. Each
 * direction issues one raw ALTER VIEW through Sql, so the view must already exist. The two
 * definitions are kept in step by hand, not derived from the model. The designer half of the class
 * supplies the migration Id that Entity Framework records once Up succeeds, and Down runs when the
 * database is migrated back past that Id.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public sealed partial class Iteration118UpdateView_vwBillingOrderAddress : DbMigration
    {
        /// <summary>
        /// Up is the whole forward change and replaces the view text in one statement. The new
        /// columns sit between PatientFirstName and PatientDoB. A reader that maps view columns by
        /// position rather than by name therefore sees every later column shifted by nine.
        /// </summary>
        public override void Up()
        {
            // Rows come from Orders. The inner joins to Patients and Clients drop any order
            // without a matching patient or client. The new joins to Cities, States and ZipCodes
            // are left joins, so an order with an unset or unmatched city id still appears, with
            // PatientCity null. Billing columns come only from position 0 billing links of orders
            // whose BillingInfoType is 0, and for any other type they are null. TestNames joins
            // level 0 tests sorted and comma-separated: ShortNames CBC and BMP give 'BMP, CBC',
            // and an order with no tests gives null. Casting to NVARCHAR(MAX) stops STRING_AGG
            // from being capped at 8000 bytes.
            Sql(@"alter view vwBillingOrders as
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
                               Group by TagOrders.Order_Id)       as Tags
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
                         left join ZipCodes ZC on Ord.PatientZipCodeId = ZC.Id");
        }
        
        /// <summary>
        /// Down returns the view to its shape before Up by removing the nine address and gender
        /// columns and their joins, so code built against the older set of view columns works again
        /// after a rollback. No table data is touched, because the view stores none.
        /// </summary>
        public override void Down()
        {
            // For a rollback to restore the view exactly, this text has to match the definition
            // that Up replaced. The rest is the same as in Up: the position 0 billing subquery,
            // the CollectedBy 'LastName, FirstName' value (null when no employee matches), and the
            // ordered STRING_AGG lists for TestNames and Tags. Only the closing joins to Cities,
            // States and ZipCodes and the columns they feed are missing. If one definition is
            // edited without the other, running Up and then Down leaves the view different from
            // where it started.
            Sql(@"alter view vwBillingOrders as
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
                        Group by TagOrders.Order_Id)       as Tags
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
                         left join Employees Emp on Emp.Id = Ord.CollectedById");
        }
    }
}
