/*
 * Redefines the vwBillingOrders view so that its two aggregated name lists are built from
 * NVARCHAR(MAX) values and separated by a comma and a space, and moves Priority, CollectedById and
 * CollectedBy ahead of TestNames and Tags. Up and Down each issue a single ALTER VIEW, so the view
 * must already exist, and each replaces the whole definition rather than patching it. Both forms
 * build one row per order, joined to its patient, client, room, unit, first billing entry,
 * collecting employee, test list and tag list.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118UpdateView_vwBillingOrderCastMax : DbMigration
    {
        /// <summary>
        /// ALTER VIEW must be the first statement of its batch, so nothing may be placed before it
        /// in this string. The inner joins leave out any order whose patient or client row is
        /// missing. The left joins keep orders that have no room, unit, billing entry or collector,
        /// with NULL in those columns.
        /// </summary>
        public override void Up()
        {
            // Casting to NVARCHAR(MAX) before STRING_AGG makes the result NVARCHAR(MAX), so a long
            // list is not held to the 8000-byte cap on non-MAX input. Each list holds an order's
            // level-0 test short names, or its tag names, in alphabetical order; for example,
            // tests named B and A give 'A, B'. An order with no matching rows gets NULL. Billing
            // columns come only from the position-0 entry of orders whose BillingInfoType is 0; an
            // order with BillingInfoType 1 gets NULL there. CollectedBy uses '+', so a NULL name
            // gives NULL under the default null-concatenation setting.
            Sql(
                @"alter view vwBillingOrders as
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
        
        /// <summary>
        /// Restores the earlier definition. After rollback, TestNames and Tags again come before
        /// Priority, CollectedById and CollectedBy, and their items are joined with ',' and no
        /// space.
        /// </summary>
        public override void Down()
        {
            // Here the names are aggregated in their own type, so each list stays subject to
            // STRING_AGG's 8000-byte limit for non-MAX input. The view name is schema-qualified,
            // unlike in Up; both refer to the same view when dbo is the default schema.
            Sql(@"ALTER view [dbo].[vwBillingOrders] as
                    select Ord.Id                          as Id,
                           Ord.Active                      as Active,
                           Ord.CreatedDate                 as CreatedDate,
                           Ord.LastModifiedDate            as LastModifiedDate,
                           Ord.RowVersion                  as RowVersion,
                           Ord.CodeValue                   as OrderCode,
                           Ord.OrderDate                   as OrderDate,
                           Ord.CollectionDate              as OrderCollectionDate,
                           Ord.ReceivedDate                as OrderReceivedDate,
                           Ord.BillingInfoType             as OrderBillTo,
                           Ord.Status                      as OrderStatus,
                           Ord.BillingStatus               as OrderBillingStatus,
                           Ord.OrderStatusJob              as OrderStatusJob,
                           Ord.PatientId                   as PatientId,
                           Ord.PatientLastName             as PatientLastName,
                           Ord.PatientMiddleName           as PatientMiddleName,
                           Ord.PatientFirstName            as PatientFirstName,
                           Patient.BirthDate               as PatientDoB,
                           Ord.PatientBed                  as Bed,
                           Room.Name                       as Room,
                           Ord.PatientClientId             as ClientId,
                           Client.Name                     as Client,
                           Unit.Id                         as UnitId,
                           Unit.Code                       as Unit,
                           M2MOBI.Position                 as M2MOrderBillingPosition,
                           PBI.BillTypeId                  as BillTypeId,
                           BBT.Name                        as BillType,
                           PBI.PayerId                     as PayerId,
                           BP.Name                         as Payer,
                           (Select STRING_AGG(Tests.ShortName, ',') WITHIN GROUP (ORDER BY Tests.ShortName)
                            FROM M2MOrderTest
                                     INNER JOIN
                                 Tests ON M2MOrderTest.TestId = Tests.Id
                            WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level = 0)
                            Group by M2MOrderTest.OrderId) as TestNames,
                           (Select STRING_AGG(T.Name, ',') WITHIN GROUP (ORDER BY T.Name)
                            FROM TagOrders
                                     INNER JOIN
                                 Tags T on TagOrders.Tag_Id = T.Id
                            WHERE (TagOrders.Order_Id = Ord.Id)
                            Group by TagOrders.Order_Id)   as Tags,
					        Ord.Priority                    as Priority,
					        Ord.CollectedById               as CollectedById,
					        Emp.LastName +', '+ Emp.firstName  as CollectedBy
					        from Orders Ord
                             inner join Patients Patient on Ord.PatientId = Patient.Id
                             inner join Clients Client on Ord.PatientClientId = Client.Id
                             left join Rooms Room on Ord.PatientRoomId = Room.Id
                             left join Units Unit on Room.UnitId = Unit.Id
                             left join (Select OrderId,BillingId, Position from M2MOrderBillingInformation  inner join Orders on M2MOrderBillingInformation.OrderId = Orders.Id Where M2MOrderBillingInformation.Position = 0 and Orders.BillingInfoType = 0) as M2MOBI on Ord.Id = M2MOBI.OrderId
                             left join PatientBillingInformations PBI on M2MOBI.BillingId = PBI.Id
                             left join BillingBillTypes BBT on PBI.BillTypeId = BBT.Id
                             left join BillingPayers BP on PBI.PayerId = BP.Id
					         left join Employees Emp on Emp.Id = Ord.CollectedById");
        }
    }
}
