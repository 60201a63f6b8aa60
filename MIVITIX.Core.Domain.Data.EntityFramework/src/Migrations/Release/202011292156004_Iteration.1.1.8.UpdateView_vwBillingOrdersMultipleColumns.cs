/*
 * Redefines the billing-orders view so each order row also carries its insurance id, a
 * comma-joined list of diagnosis codes and a semicolon-joined list of ordering physicians. Down
 * puts back the earlier definition without those three columns. Both directions use ALTER VIEW, so
 * the view must already exist when either one runs. The view reads from Orders and keeps only
 * orders whose patient and client rows exist. It pulls room, unit, billing, collector and address
 * names through left joins, which leave those columns NULL when no match is found.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118UpdateView_vwBillingOrdersMultipleColumns : DbMigration
    {
        /// <summary>
        /// Up replaces the whole view definition with its own text rather than adding columns to
        /// the existing one. Every column and join that Up and Down share therefore appears twice,
        /// and a change to a shared part has to be made in both SQL bodies. If it is made in only
        /// one, applying Up or Down changes that column as well. InsuranceId comes from the same
        /// PatientBillingInformations row that already supplies BillTypeId and PayerId.
        /// </summary>
        public override void Up()
        {
            // The two new aggregates follow the pattern used for TestNames and Tags. Each is a
            // correlated subquery filtered to the current order and grouped by the order id, so it
            // returns at most one row and can sit in the select list. An order with no diagnoses
            // or physicians returns no row, and the column is NULL rather than an empty string.
            // Casting to nvarchar(MAX) before STRING_AGG lets the joined text grow past the
            // 8000-byte cap that applies to non-MAX inputs. Physician names are built as last
            // name, comma, first name and sorted on that same string, so the list runs
            // alphabetically by surname.
            Sql(@"
                ALTER VIEW [dbo].[vwBillingOrders] AS
	                SELECT  Ord.Id as Id,
		                    Ord.Active as Active,
		                    Ord.CreatedDate as CreatedDate,
		                    Ord.LastModifiedDate as LastModifiedDate,
		                    Ord.RowVersion as RowVersion,
		                    Ord.CodeValue as OrderCode,
		                    Ord.OrderDate as OrderDate,
		                    Ord.CollectionDate as OrderCollectionDate,
		                    Ord.ReceivedDate as OrderReceivedDate,
		                    Ord.BillingInfoType as OrderBillTo,
		                    Ord.Status as OrderStatus,
		                    Ord.BillingStatus as OrderBillingStatus,
		                    Ord.OrderStatusJob as OrderStatusJob,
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
							ZC.Code As PatientZipCode,
		                    Ord.PatientZipCodeExtra as PatientZipCodeExtra,
		                    Ord.PatientGender as PatientGender,
		                    Patient.BirthDate as PatientDoB,
		                    Ord.PatientBed as Bed,
		                    Room.Name as Room,
		                    Ord.PatientClientId as ClientId,
		                    Client.Name as Client,
		                    Unit.Id as UnitId,
		                    Unit.Code as Unit,
		                    M2MOBI.Position as M2MOrderBillingPosition,
		                    PBI.BillTypeId as BillTypeId,
		                    BBT.Name as BillType,
		                    PBI.PayerId as PayerId,
		                    BP.Name as Payer,
		                    Ord.Priority as Priority,
		                    Ord.CollectedById as CollectedById,
		                    Emp.LastName + ', ' + Emp.FirstName AS CollectedBy,
			                PBI.InsuranceId as InsuranceId,
		                    (Select STRING_AGG(cast(Tests.ShortName as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName) 
		                     FROM M2MOrderTest
				                    INNER JOIN
			                    Tests ON M2MOrderTest.TestId = Tests.Id
		                     WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level=0)
		                     Group by M2MOrderTest.OrderId)as TestNames,
		                    (Select STRING_AGG(cast(T.Name as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name) 
		                     FROM TagOrders
				                    INNER JOIN
			                    Tags T on TagOrders.Tag_Id = T.Id
		                     WHERE (TagOrders.Order_Id = Ord.Id)
		                     Group by TagOrders.Order_Id)as Tags,
		                    (Select STRING_AGG(cast(BD.Code as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY BD.Code) 
		                     FROM M2MBillingDiagnosisOrder
				                    INNER JOIN
			                    BillingDiagnosis BD on M2MBillingDiagnosisOrder.DiagnosisId = BD.Id
		                     WHERE (M2MBillingDiagnosisOrder.OrderId = Ord.Id)
		                     Group by M2MBillingDiagnosisOrder.OrderId)as DiagnosisCodes,
		                    (Select STRING_AGG(cast((PHY.LastName  +', '+ PHY.FirstName) as nvarchar(MAX)), '; ') WITHIN GROUP (ORDER BY PHY.LastName +', '+ PHY.FirstName) 
		                     FROM OrderPhysicians
				                    INNER JOIN
			                    Physicians PHY on OrderPhysicians.Physician_Id = PHY.Id
		                     WHERE (OrderPhysicians.Order_Id = Ord.Id)
		                     Group by OrderPhysicians.Order_Id)as OrderingPhysicians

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
                GO
            ");
        }
        
        /// <summary>
        /// Down restores the column list that ends at Tags. Columns read from the view that are
        /// named InsuranceId, DiagnosisCodes or OrderingPhysicians no longer exist after it runs.
        /// </summary>
        public override void Down()
        {
            // The billing columns come from the M2MOBI derived table, which keeps only position-0
            // billing links, and only for orders whose BillingInfoType is 0. Any other bill-to
            // value leaves M2MOrderBillingPosition, BillType, Payer and the ids beside them NULL.
            // An order with two position-0 links appears twice in the view. Unit is reached
            // through the room, so an order without a room also has no unit. CollectedBy
            // concatenates the employee's names, so it is NULL when CollectedById matches no
            // employee, under the default rule that concatenating a NULL yields NULL.
            Sql(@"
                ALTER VIEW [dbo].[vwBillingOrders] AS
	                SELECT  Ord.Id as Id,
		                    Ord.Active as Active,
		                    Ord.CreatedDate as CreatedDate,
		                    Ord.LastModifiedDate as LastModifiedDate,
		                    Ord.RowVersion as RowVersion,
		                    Ord.CodeValue as OrderCode,
		                    Ord.OrderDate as OrderDate,
		                    Ord.CollectionDate as OrderCollectionDate,
		                    Ord.ReceivedDate as OrderReceivedDate,
		                    Ord.BillingInfoType as OrderBillTo,
		                    Ord.Status as OrderStatus,
		                    Ord.BillingStatus as OrderBillingStatus,
		                    Ord.OrderStatusJob as OrderStatusJob,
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
							ZC.Code As PatientZipCode,
		                    Ord.PatientZipCodeExtra as PatientZipCodeExtra,
		                    Ord.PatientGender as PatientGender,
		                    Patient.BirthDate as PatientDoB,
		                    Ord.PatientBed as Bed,
		                    Room.Name as Room,
		                    Ord.PatientClientId as ClientId,
		                    Client.Name as Client,
		                    Unit.Id as UnitId,
		                    Unit.Code as Unit,
		                    M2MOBI.Position as M2MOrderBillingPosition,
		                    PBI.BillTypeId as BillTypeId,
		                    BBT.Name as BillType,
		                    PBI.PayerId as PayerId,
		                    BP.Name as Payer,
		                    Ord.Priority as Priority,
		                    Ord.CollectedById as CollectedById,
		                    Emp.LastName + ', ' + Emp.FirstName AS CollectedBy,
		                    (Select STRING_AGG(cast(Tests.ShortName as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY Tests.ShortName) 
		                     FROM M2MOrderTest
				                    INNER JOIN
			                    Tests ON M2MOrderTest.TestId = Tests.Id
		                     WHERE (M2MOrderTest.OrderId = Ord.Id and M2MOrderTest.Level=0)
		                     Group by M2MOrderTest.OrderId)as TestNames,
		                    (Select STRING_AGG(cast(T.Name as nvarchar(MAX)), ', ') WITHIN GROUP (ORDER BY T.Name) 
		                     FROM TagOrders
				                    INNER JOIN
			                    Tags T on TagOrders.Tag_Id = T.Id
		                     WHERE (TagOrders.Order_Id = Ord.Id)
		                     Group by TagOrders.Order_Id)as Tags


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
                GO
            ");
        }
    }
}
