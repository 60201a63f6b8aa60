/*
 * Creates a SQL view with one flat row per order, joining patient, client, room and unit details
 * with a list of the order's tests and the status of its latest transmission message. Down drops
 * the view again. No tables are changed by either step.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118AddView_vwOrderIxtevo : DbMigration
    {
        public override void Up()
        {
            // The inner joins leave out orders that have no matching patient or client. Room and
            // unit come through left joins, so an order with no room also gets null Room and Unit.
            // TestNames joins the short names of level-0 tests alphabetically with ', ', for
            // example 'CBC, K, Na', and is null when the order has none. The transmission subquery
            // keeps only the single message with the latest LastUpdateDatetime across all of an
            // order's transmissions. Each order therefore gets at most one row, with null
            // TransmissionStatus and LastSentToIxtevo if it was never transmitted.
            Sql(@"CREATE view [dbo].[vwOrderIxtevo] as
                    SELECT
	                Ord.Id AS Id,
	                Ord.Active AS Active,
	                Ord.CreatedDate AS CreatedDate,
	                Ord.LastModifiedDate AS LastModifiedDate,
	                Ord.RowVersion AS RowVersion,
	                Ord.CodeValue AS Code,
                    Ord.Priority AS Priority,
	                Ord.OrderDate AS OrderDate,
	                Ord.CollectionDate AS CollectionDate,
	                Ord.ReceivedDate AS ReceivedDate,
	                Ord.Status AS Status,
	                Ord.PatientId AS PatientId,
	                Ord.PatientLastName AS LastName,
	                Ord.PatientFirstName AS FirstName,
	                Patient.BirthDate AS BirthDate,
	                Ord.PatientBed AS Bed,
	                Room.Name AS Room,
	                Ord.PatientClientId AS ClientId,
	                Client.Name AS Client,
	                Unit.Code AS Unit,
                    Unit.Id AS UnitId,
	                (
	                SELECT
		                STRING_AGG ( CAST ( Tests.ShortName AS NVARCHAR ( MAX )), ', ' ) WITHIN GROUP ( ORDER BY Tests.ShortName ) 
	                FROM
		                M2MOrderTest
		                INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id 
	                WHERE
		                ( M2MOrderTest.OrderId = Ord.Id AND M2MOrderTest.Level = 0 ) 
	                GROUP BY
		                M2MOrderTest.OrderId 
	                ) AS TestNames,
	                TransmissionMessage.Status AS TransmissionStatus,
	                TransmissionMessage.LastUpdateDatetime AS LastSentToIxtevo 
                    FROM
	                Orders Ord
	                INNER JOIN Patients Patient ON Ord.PatientId = Patient.Id
	                INNER JOIN Clients Client ON Ord.PatientClientId = Client.Id
	                LEFT JOIN Rooms Room ON Ord.PatientRoomId = Room.Id
	                LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
	                LEFT JOIN (
	                SELECT
		                LfPublisherMessages.Status,
		                LfPublisherMessages.LastUpdateDatetime,
		                LfPublisherTransmissions.OrderId 
	                FROM
		                LfPublisherTransmissions
		                LEFT JOIN Orders o ON o.Id = LfPublisherTransmissions.OrderId
		                LEFT JOIN LfPublisherMessages ON LfPublisherMessages.TransmissionId = LfPublisherTransmissions.Id 
	                WHERE
		                LfPublisherMessages.Id IN (
		                SELECT TOP
			                1 LfPublisherMessages.Id 
		                FROM
			                LfPublisherTransmissions
			                LEFT JOIN LfPublisherMessages ON LfPublisherMessages.TransmissionId = LfPublisherTransmissions.Id 
		                WHERE
			                LfPublisherMessages.TransmissionId = LfPublisherTransmissions.Id 
			                AND LfPublisherTransmissions.OrderId = o.Id 
		                ORDER BY
			                LfPublisherMessages.LastUpdateDatetime DESC 
		                ) 
	                ) AS TransmissionMessage ON TransmissionMessage.OrderId = Ord.Id
	
                    GO");
        }
        
        public override void Down()
        {
             // Removes only the view; the orders, tests and transmission tables it reads stay
             // untouched.
             Sql(@"DROP VIEW [dbo].[vwOrderIxtevo]");
        }
    }
}
