-- Stand-in for SQL Server: the database's views, as SQLite views. EfUnitOfWork maps each as an entity; SchemaGenerator
-- leaves those entities' tables out of schema.sql, and the stand-in runs this file after it. Each is
-- the T-SQL view of 039's latest EF migration that defines it (MIVITIX.Core.Domain.Data.EntityFramework/src/Migrations/
-- Release), turned into SQLite in its plainest working form: STRING_AGG(x, sep) WITHIN GROUP (ORDER BY y) is
-- group_concat over a subquery ordered by y; + between strings is ||; IIF is CASE; CAST(... AS BIT) is the integer;
-- TOP 1 is LIMIT 1; the RIGHT JOINs and nested joins of vwTransmissions and vwTransactions are the same joins written
-- as LEFT JOINs. Each gives exactly the columns of its entity's mapping: a column of the T-SQL view that the entity
-- lacks is left out (vwOrders' TestCancelled, vwTransactions' TransactionClientId), and vwInvoiceOrders, whose T-SQL
-- gives only InvoiceId, OrderID and PatientId, takes its key from the link row (rowid) and Active, CreatedDate,
-- LastModifiedDate and RowVersion from the order. The links the T-SQL reads as OrderPhysicians and
-- OrderCancellationReasons are the tables EfUnitOfWork maps them to, OrdEnt_Orders_Physicians_Many and
-- OrdEnt_Orders_CancellationReasons_Many.
--   vwOrders              202506181945065_Iteration.1.1.8.AddField_OrderView_InjuryDate
--   vwRequisitions        202503272327012_Iteration.1.1.8.AddField_Views_EligibilityCheckStatus
--   vwTransmissions       202301031537082_Iteration.1.1.8.AddView_vwTransmissions (Iteration-1.1.8-Iteration_118_AddView_vwTransmissions.cs)
--   vwToxicologyOrders    202109031118289_Iteration.1.1.8.AddedView_vwToxicologyOrder (Iteration118AddedView_vwToxicologyOrder.cs)
--   vwOrderIxtevo         202202032101470_Iteration.1.1.8.AddView_vwOrderIxtevo
--   vwBillingInvoicePatientInsuranceOrders (no entity; vwTransactions reads it), vwInvoiceOrders
--                         202004301330362_Iteration.1.1.8.View_Transactions
--   vwTransactions        202306301234528_Iteration.1.1.8.Fixed_PatientFields_vwTransmissions
--   vwBillingOrders       202506181945065_Iteration.1.1.8.AddField_OrderView_InjuryDate
--   vwWebOrders           202602251741313_Iteration.1.1.8.UpdatedView_IsMissing_webOrders (Iteration.1.1.8.UpdatedView_IsMissing_webOrders.cs)

CREATE VIEW "vwOrders" AS
SELECT Ord.Id AS Id,
       Ord.Active AS Active,
       Ord.CreatedDate AS CreatedDate,
       Ord.LastModifiedDate AS LastModifiedDate,
       Ord.RowVersion AS RowVersion,
       Ord.CodeValue AS Code,
       Ord.OrderDate AS OrderDate,
       Ord.CollectionDate AS CollectionDate,
       Ord.ReceivedDate AS ReceivedDate,
       Ord.BillingInfoType AS BillTo,
       Ord.Status AS Status,
       Ord.BillingStatus AS OrderBillingStatus,
       Ord.OrderStatusJob AS OrderStatusJob,
       Ord.PatientId AS PatientId,
       Ord.PatientLastName AS PatientLastName,
       Ord.PatientMiddleName AS PatientMiddleName,
       Ord.PatientFirstName AS PatientFirstName,
       Ord.PatientAddress AS PatientAddress,
       Ord.PatientCityId AS PatientCityId,
       C.Name AS PatientCity,
       Ord.PatientStateId AS PatientStateId,
       S.Name AS PatientState,
       Ord.PatientZipCodeId AS PatientZipCodeId,
       ZC.Code AS PatientZipCode,
       Ord.PatientZipCodeExtra AS PatientZipCodeExtra,
       Ord.PatientGender AS PatientGender,
       Patient.BirthDate AS PatientBirthDate,
       Ord.PatientBed AS Bed,
       Room.Name AS Room,
       Ord.PatientClientId AS ClientId,
       Client.Name AS Client,
       CASE WHEN Ord.PatientUnitId IS NOT NULL THEN Ord.PatientUnitId ELSE Unit.Id END AS UnitId,
       CASE WHEN Ord.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code END AS Unit,
       Ord.Priority AS Priority,
       Ord.CollectedById AS CollectedById,
       Ord.HasPendingResults AS HasPendingResults,
       Ord.HasWaivedCharges AS HasWaivedCharges,
       Ord.RebillingLevel AS RebillingLevel,
       CASE WHEN Ord.ExternalCollectedBy IS NULL OR Ord.ExternalCollectedBy = '' THEN Emp.LastName || ', ' || Emp.FirstName ELSE Ord.ExternalCollectedBy END AS CollectedBy,
       Ord.Fasting AS Fasting,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM TagOrders INNER JOIN Tags T ON TagOrders.Tag_Id = T.Id
         WHERE TagOrders.Order_Id = Ord.Id ORDER BY T.Name)) AS Tags,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM OrdEnt_Orders_CancellationReasons_Many INNER JOIN CancellationReasons T ON OrdEnt_Orders_CancellationReasons_Many.OrdEntCancellationReasonId = T.Id
         WHERE OrdEnt_Orders_CancellationReasons_Many.orderId = Ord.Id ORDER BY T.Name)) AS CancellationReasons,
       (SELECT group_concat(ShortName, ', ') FROM (SELECT Tests.ShortName FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
         WHERE M2MOrderTest.OrderId = Ord.Id AND M2MOrderTest.Level = 0 ORDER BY Tests.ShortName)) AS TestNames,
       (SELECT group_concat(Name, '; ') FROM (SELECT T.LastName || ', ' || T.FirstName AS Name FROM M2MClientEmployee INNER JOIN Employees T ON M2MClientEmployee.EmployeeId = T.Id
         WHERE M2MClientEmployee.ClientId = Ord.PatientClientId ORDER BY T.LastName || ', ' || T.FirstName)) AS Employees,
       (SELECT group_concat(Name, '; ') FROM (SELECT PHY.LastName || ', ' || PHY.FirstName AS Name FROM OrdEnt_Orders_Physicians_Many INNER JOIN Physicians PHY ON OrdEnt_Orders_Physicians_Many.OrdEntPhysicianId = PHY.Id
         WHERE OrdEnt_Orders_Physicians_Many.orderId = Ord.Id ORDER BY PHY.LastName || ', ' || PHY.FirstName)) AS OrderPhysicians,
       Ord.RelatedEntryId AS RelatedEntryId,
       Requisitions.CodeValue AS RequisitionCode,
       Patient.Code AS PatientCode,
       OrderEligibilityLogs.EligibilityCheckStatus AS EligibilityCheckStatus,
       Ord.InjuryDate AS InjuryDate
FROM Orders Ord
INNER JOIN Patients Patient ON Ord.PatientId = Patient.Id
INNER JOIN Clients Client ON Ord.PatientClientId = Client.Id
LEFT JOIN Rooms Room ON Ord.PatientRoomId = Room.Id
LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
LEFT JOIN Employees Emp ON Emp.Id = Ord.CollectedById
LEFT JOIN Cities C ON Ord.PatientCityId = C.Id
LEFT JOIN States S ON Ord.PatientStateId = S.Id
LEFT JOIN ZipCodes ZC ON Ord.PatientZipCodeId = ZC.Id
LEFT JOIN Units oUnit ON Ord.PatientUnitId = oUnit.Id
LEFT JOIN Requisitions ON Ord.RelatedEntryId = Requisitions.Id
LEFT JOIN (SELECT OrderId, Status AS EligibilityCheckStatus, ROW_NUMBER() OVER (PARTITION BY OrderId ORDER BY CreatedDate DESC) AS RN
           FROM OrderEligibilityLogs) OrderEligibilityLogs ON Ord.Id = OrderEligibilityLogs.OrderId AND OrderEligibilityLogs.RN = 1;

CREATE VIEW "vwRequisitions" AS
SELECT Req.Id AS Id,
       Req.Active AS Active,
       Req.CreatedDate AS CreatedDate,
       Req.LastModifiedDate AS LastModifiedDate,
       Req.RowVersion AS RowVersion,
       Req.CodeValue AS Code,
       Req.OrderDate AS OrderDate,
       Req.CollectionDate AS CollectionDate,
       Req.ReceivedDate AS ReceivedDate,
       Req.BillingInfoType AS BillTo,
       Req.Status AS Status,
       Req.RequisitionStatusJob AS RequisitionStatusJob,
       Req.PatientId AS PatientId,
       Req.PatientLastName AS PatientLastName,
       Req.PatientMiddleName AS PatientMiddleName,
       Req.PatientFirstName AS PatientFirstName,
       Req.PatientAddress AS PatientAddress,
       Req.PatientCityId AS PatientCityId,
       C.Name AS PatientCity,
       Req.PatientStateId AS PatientStateId,
       S.Name AS PatientState,
       Req.PatientZipCodeId AS PatientZipCodeId,
       ZC.Code AS PatientZipCode,
       Req.PatientZipCodeExtra AS PatientZipCodeExtra,
       Req.PatientGender AS PatientGender,
       Patient.BirthDate AS PatientBirthDate,
       Req.PatientBed AS Bed,
       Room.Name AS Room,
       Req.PatientClientId AS ClientId,
       Client.Name AS Client,
       CASE WHEN Req.PatientUnitId IS NOT NULL THEN Req.PatientUnitId ELSE Unit.Id END AS UnitId,
       CASE WHEN Req.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code END AS Unit,
       Req.Priority AS Priority,
       Req.CollectedById AS CollectedById,
       CASE WHEN Req.ExternalCollectedBy IS NULL OR Req.ExternalCollectedBy = '' THEN Emp.LastName || ', ' || Emp.FirstName ELSE Req.ExternalCollectedBy END AS CollectedBy,
       Req.Fasting AS Fasting,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM TagRequisitions INNER JOIN Tags T ON TagRequisitions.Tag_Id = T.Id
         WHERE TagRequisitions.Requisition_Id = Req.Id ORDER BY T.Name)) AS Tags,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM RequisitionCancellationReasons INNER JOIN CancellationReasons T ON RequisitionCancellationReasons.CancellationReason_Id = T.Id
         WHERE RequisitionCancellationReasons.Requisition_Id = Req.Id ORDER BY T.Name)) AS CancellationReasons,
       (SELECT group_concat(ShortName, ', ') FROM (SELECT Tests.ShortName FROM RequisitionTests INNER JOIN Tests ON RequisitionTests.TestId = Tests.Id
         WHERE RequisitionTests.RequisitionId = Req.Id AND RequisitionTests.Level = 0 ORDER BY Tests.ShortName)) AS TestNames,
       (SELECT group_concat(Name, '; ') FROM (SELECT T.LastName || ', ' || T.FirstName AS Name FROM M2MClientEmployee INNER JOIN Employees T ON M2MClientEmployee.EmployeeId = T.Id
         WHERE M2MClientEmployee.ClientId = Req.PatientClientId ORDER BY T.LastName || ', ' || T.FirstName)) AS Employees,
       (SELECT group_concat(Name, '; ') FROM (SELECT PHY.LastName || ', ' || PHY.FirstName AS Name FROM RequisitionPhysicians INNER JOIN Physicians PHY ON RequisitionPhysicians.Physician_Id = PHY.Id
         WHERE RequisitionPhysicians.Requisition_Id = Req.Id ORDER BY PHY.LastName || ', ' || PHY.FirstName)) AS RequisitionPhysicians,
       Req.RelatedEntryId AS RelatedEntryId,
       Orders.CodeValue AS OrderCode,
       Patient.Code AS PatientCode,
       RequisitionEligibilityLogs.EligibilityCheckStatus AS EligibilityCheckStatus
FROM Requisitions Req
INNER JOIN Patients Patient ON Req.PatientId = Patient.Id
INNER JOIN Clients Client ON Req.PatientClientId = Client.Id
LEFT JOIN Rooms Room ON Req.PatientRoomId = Room.Id
LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
LEFT JOIN Employees Emp ON Emp.Id = Req.CollectedById
LEFT JOIN Cities C ON Req.PatientCityId = C.Id
LEFT JOIN States S ON Req.PatientStateId = S.Id
LEFT JOIN ZipCodes ZC ON Req.PatientZipCodeId = ZC.Id
LEFT JOIN Units oUnit ON Req.PatientUnitId = oUnit.Id
LEFT JOIN Orders ON Req.RelatedEntryId = Orders.Id
LEFT JOIN (SELECT RequisitionId, Status AS EligibilityCheckStatus, ROW_NUMBER() OVER (PARTITION BY RequisitionId ORDER BY CreatedDate DESC) AS RN
           FROM RequisitionEligibilityLogs) RequisitionEligibilityLogs ON Req.Id = RequisitionEligibilityLogs.RequisitionId AND RequisitionEligibilityLogs.RN = 1;

CREATE VIEW "vwTransmissions" AS
SELECT Transmissions.Id AS Id,
       TransmissionTargets.Destination_Id AS DestinationId,
       Destinations.Type AS DestinationType,
       CASE WHEN TransmissionTargets.DestinationValue IS NULL OR TransmissionTargets.DestinationValue = ''
            THEN CASE Destinations.Type WHEN 0 THEN Destinations.Email WHEN 1 THEN Destinations.Fax ELSE '' END
            ELSE TransmissionTargets.DestinationValue END AS DestinationValue,
       Transmissions.Scope AS Scope,
       Transmissions.CreationDate AS CreationDate,
       Transmissions.LastSendAttemptDate AS LastSendAttemptDate,
       Transmissions.Pages AS Pages,
       Transmissions.Status AS Status,
       Transmissions.ExtendedStatus AS ExtendedStatus,
       Transmissions.RetryCount AS RetryCount,
       Transmissions.Active AS Active,
       Transmissions.CreatedDate AS CreatedDate,
       Transmissions.LastModifiedDate AS LastModifiedDate,
       Transmissions.RowVersion AS RowVersion,
       Transmissions.Type AS TransmissionType,
       TransmItems.Type AS TransmissionItemType
FROM Transmissions
LEFT JOIN TransmissionTargets ON TransmissionTargets.Id = Transmissions.Target_Id
LEFT JOIN Destinations ON Destinations.Id = TransmissionTargets.Destination_Id
LEFT JOIN (SELECT TransmissionReports.Id, TransmissionItems.Type
           FROM TransmissionReports INNER JOIN TransmissionItems ON TransmissionReports.Items_Id = TransmissionItems.Id
           GROUP BY TransmissionReports.Id, TransmissionItems.Type) AS TransmItems ON Transmissions.Id = TransmItems.Id;

CREATE VIEW "vwToxicologyOrders" AS
SELECT Ord.Id AS Id,
       Ord.Active AS Active,
       Ord.CreatedDate AS CreatedDate,
       Ord.LastModifiedDate AS LastModifiedDate,
       Ord.RowVersion AS RowVersion,
       Ord.CodeValue AS Code,
       Ord.OrderDate AS OrderDate,
       Ord.CollectionDate AS CollectionDate,
       Ord.ReceivedDate AS ReceivedDate,
       Ord.BillingInfoType AS BillTo,
       Ord.Status AS Status,
       Ord.BillingStatus AS OrderBillingStatus,
       Ord.OrderStatusJob AS OrderStatusJob,
       Ord.PatientId AS PatientId,
       Ord.PatientLastName AS PatientLastName,
       Ord.PatientMiddleName AS PatientMiddleName,
       Ord.PatientFirstName AS PatientFirstName,
       Ord.PatientAddress AS PatientAddress,
       Ord.PatientCityId AS PatientCityId,
       C.Name AS PatientCity,
       Ord.PatientStateId AS PatientStateId,
       S.Name AS PatientState,
       Ord.PatientZipCodeId AS PatientZipCodeId,
       ZC.Code AS PatientZipCode,
       Ord.PatientZipCodeExtra AS PatientZipCodeExtra,
       Ord.PatientGender AS PatientGender,
       Patient.BirthDate AS PatientBirthDate,
       Ord.PatientBed AS Bed,
       Room.Name AS Room,
       Ord.PatientClientId AS ClientId,
       Client.Name AS Client,
       Unit.Id AS UnitId,
       Unit.Code AS Unit,
       Ord.Priority AS Priority,
       Ord.CollectedById AS CollectedById,
       Ord.HasPendingResults AS HasPendingResults,
       Ord.HasWaivedCharges AS HasWaivedCharges,
       Ord.RebillingLevel AS RebillingLevel,
       CASE WHEN Ord.ExternalCollectedBy IS NULL OR Ord.ExternalCollectedBy = '' THEN Emp.LastName || ', ' || Emp.FirstName ELSE Ord.ExternalCollectedBy END AS CollectedBy,
       Ord.Fasting AS Fasting,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM TagOrders INNER JOIN Tags T ON TagOrders.Tag_Id = T.Id
         WHERE TagOrders.Order_Id = Ord.Id ORDER BY T.Name)) AS Tags,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM OrdEnt_Orders_CancellationReasons_Many INNER JOIN CancellationReasons T ON OrdEnt_Orders_CancellationReasons_Many.OrdEntCancellationReasonId = T.Id
         WHERE OrdEnt_Orders_CancellationReasons_Many.orderId = Ord.Id ORDER BY T.Name)) AS CancellationReasons,
       (SELECT group_concat(ShortName, ', ') FROM (SELECT Tests.ShortName FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
         WHERE M2MOrderTest.OrderId = Ord.Id AND M2MOrderTest.Level = 0 ORDER BY Tests.ShortName)) AS TestNames,
       (SELECT group_concat(Name, '; ') FROM (SELECT T.LastName || ', ' || T.FirstName AS Name FROM M2MClientEmployee INNER JOIN Employees T ON M2MClientEmployee.EmployeeId = T.Id
         WHERE M2MClientEmployee.ClientId = Ord.PatientClientId ORDER BY T.LastName || ', ' || T.FirstName)) AS Employees,
       (SELECT group_concat(Name, '; ') FROM (SELECT PHY.LastName || ', ' || PHY.FirstName AS Name FROM OrdEnt_Orders_Physicians_Many INNER JOIN Physicians PHY ON OrdEnt_Orders_Physicians_Many.OrdEntPhysicianId = PHY.Id
         WHERE OrdEnt_Orders_Physicians_Many.orderId = Ord.Id ORDER BY PHY.LastName || ', ' || PHY.FirstName)) AS OrderPhysicians,
       (SELECT group_concat(Name, '; ') FROM (SELECT MED.Name FROM M2MMedicationOrder INNER JOIN Medications MED ON M2MMedicationOrder.MedicationId = MED.Id
         WHERE M2MMedicationOrder.OrderId = Ord.Id ORDER BY MED.Name)) AS Medications,
       (SELECT group_concat(Name, '; ') FROM (SELECT MED.Name FROM M2MPatientMedication INNER JOIN Medications MED ON M2MPatientMedication.MedicationId = MED.Id
         WHERE M2MPatientMedication.PatientId = Ord.PatientId ORDER BY MED.Name)) AS PatientMedications
FROM Orders Ord
INNER JOIN Patients Patient ON Ord.PatientId = Patient.Id
INNER JOIN Clients Client ON Ord.PatientClientId = Client.Id
LEFT JOIN Rooms Room ON Ord.PatientRoomId = Room.Id
LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
LEFT JOIN Employees Emp ON Emp.Id = Ord.CollectedById
LEFT JOIN Cities C ON Ord.PatientCityId = C.Id
LEFT JOIN States S ON Ord.PatientStateId = S.Id
LEFT JOIN ZipCodes ZC ON Ord.PatientZipCodeId = ZC.Id
WHERE Ord.Id IN (SELECT Orders.Id FROM Orders INNER JOIN M2MOrderTest ON Orders.Id = M2MOrderTest.OrderId INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
                 WHERE Tests.Type = 64 OR Tests.Type = 128);

CREATE VIEW "vwOrderIxtevo" AS
SELECT Ord.Id AS Id,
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
       (SELECT group_concat(ShortName, ', ') FROM (SELECT Tests.ShortName FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
         WHERE M2MOrderTest.OrderId = Ord.Id AND M2MOrderTest.Level = 0 ORDER BY Tests.ShortName)) AS TestNames,
       TransmissionMessage.Status AS TransmissionStatus,
       TransmissionMessage.LastUpdateDatetime AS LastSentToIxtevo
FROM Orders Ord
INNER JOIN Patients Patient ON Ord.PatientId = Patient.Id
INNER JOIN Clients Client ON Ord.PatientClientId = Client.Id
LEFT JOIN Rooms Room ON Ord.PatientRoomId = Room.Id
LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
LEFT JOIN (SELECT LfPublisherMessages.Status, LfPublisherMessages.LastUpdateDatetime, LfPublisherTransmissions.OrderId
           FROM LfPublisherTransmissions
           LEFT JOIN Orders o ON o.Id = LfPublisherTransmissions.OrderId
           LEFT JOIN LfPublisherMessages ON LfPublisherMessages.TransmissionId = LfPublisherTransmissions.Id
           WHERE LfPublisherMessages.Id IN (SELECT LfPublisherMessages.Id
                                            FROM LfPublisherTransmissions
                                            LEFT JOIN LfPublisherMessages ON LfPublisherMessages.TransmissionId = LfPublisherTransmissions.Id
                                            WHERE LfPublisherMessages.TransmissionId = LfPublisherTransmissions.Id AND LfPublisherTransmissions.OrderId = o.Id
                                            ORDER BY LfPublisherMessages.LastUpdateDatetime DESC
                                            LIMIT 1)) AS TransmissionMessage ON TransmissionMessage.OrderId = Ord.Id;

CREATE VIEW "vwBillingInvoicePatientInsuranceOrders" AS
SELECT BillingInvoiceOrders.BillingInvoice_Id, BillingInvoiceOrders.Order_Id
FROM BillingInvoiceOrders
LEFT JOIN BillingInvoicesClient ON BillingInvoiceOrders.BillingInvoice_Id = BillingInvoicesClient.Id
WHERE BillingInvoicesClient.Id IS NULL;

CREATE VIEW "vwInvoiceOrders" AS
SELECT BillingInvoiceOrders.rowid AS Id,
       BillingInvoiceOrders.BillingInvoice_Id AS InvoiceId,
       BillingInvoiceOrders.Order_Id AS OrderId,
       Orders.PatientId AS PatientId,
       Orders.Active AS Active,
       Orders.CreatedDate AS CreatedDate,
       Orders.LastModifiedDate AS LastModifiedDate,
       Orders.RowVersion AS RowVersion
FROM BillingInvoiceOrders
INNER JOIN Orders ON BillingInvoiceOrders.Order_Id = Orders.Id;

CREATE VIEW "vwTransactions" AS
SELECT BillingTransactions.Id AS Id,
       BillingTransactions.Code AS Code,
       BillingTransactions.TransactionType AS Type,
       BillingTransactions.Amount AS Amount,
       BillingTransactions.Date AS Date,
       BillingTransactions.ParentTransactionId AS ParentTransactionId,
       BillingTransactions.TransactionBillTypeId AS BillTypeId,
       CASE WHEN TransactionBillTypeId IS NOT NULL THEN 0 WHEN TransactionClientId IS NOT NULL THEN 1 ELSE 2 END AS BillTo,
       BillingBillTypes.Name AS BillType,
       BillingTransactions.TransactionPayerId AS PayerId,
       BillingPayers.Name AS Payer,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN TransactionClientId WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientClientId
            WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.PatientClientId WHEN Orders_1.PatientClientId IS NOT NULL THEN Orders_1.PatientClientId
            ELSE BillingTransactions.TransactionClientId END AS ClientId,
       Clients.Name AS Client,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN NULL WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientId
            WHEN TransactionPatientId IS NOT NULL THEN TransactionPatientId ELSE Orders_1.PatientId END AS PatientId,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientFirstName
            WHEN TransactionPatientId IS NOT NULL THEN Patients_1.FirstName ELSE Orders_1.PatientFirstName END AS PatientFirstName,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientLastName
            WHEN TransactionPatientId IS NOT NULL THEN Patients_1.LastName ELSE Orders_1.PatientLastName END AS PatientLastName,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN NULL WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Patients.BirthDate
            WHEN TransactionPatientId IS NOT NULL THEN Patients_1.BirthDate ELSE PatientOrder.BirthDate END AS PatientBirthDate,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.CodeValue
            WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.CodeValue ELSE Orders_1.CodeValue END AS OrderCode,
       BillingInvoices.Status AS InvoiceStatus,
       BillingInvoices.SendingStatus AS InvoiceSendingStatus,
       CASE WHEN BillingPaymentCash.Id IS NOT NULL THEN 0
            WHEN BillingPaymentCreditCards.Id IS NOT NULL THEN 2
            WHEN BillingPaymentChecks.CheckType = 0 THEN 1
            WHEN BillingPaymentChecks.CheckType = 3 THEN 4
            WHEN BillingPaymentChecks.CheckType = 2 THEN 3
            WHEN BillingPaymentChecks.CheckType = 1 THEN 5
            WHEN ThirdPartyPaymentMethods.ThirdPartyPayment = 0 THEN 6
            ELSE NULL END AS PaymentMethod,
       BillingInvoices.Balance AS Balance,
       CASE WHEN BillingInvoicesPatient.Id IS NOT NULL THEN BillingInvoicesPatient.PatientResponsability ELSE 0 END AS PatientResponsability,
       BillingTransactions.CreatedDate AS CreatedDate,
       BillingTransactions.LastModifiedDate AS LastModifiedDate,
       BillingTransactions.RowVersion AS RowVersion,
       '' AS AdjustmentCodes,
       '' AS RemarkCodes,
       BillingTransactions.Active AS Active,
       BillingTransactions.HoldCriteria AS HoldCriteria,
       CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 0 WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.Id
            WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.Id ELSE Orders_1.Id END AS OrderId
FROM BillingTransactions
LEFT JOIN BillingInvoices ON BillingTransactions.Id = BillingInvoices.Id
LEFT JOIN BillingInvoicesClient ON BillingInvoices.Id = BillingInvoicesClient.Id
LEFT JOIN BillingInvoicesInsuarance ON BillingInvoices.Id = BillingInvoicesInsuarance.Id
LEFT JOIN BillingInvoicesPatient ON BillingInvoices.Id = BillingInvoicesPatient.Id
LEFT JOIN BillingPayments ON BillingTransactions.Id = BillingPayments.Id
LEFT JOIN BillingPaymentMethods ON BillingPayments.PaymentMethodId = BillingPaymentMethods.Id
LEFT JOIN BillingPaymentChecks ON BillingPaymentChecks.Id = BillingPaymentMethods.Id
LEFT JOIN BillingPaymentCreditCards ON BillingPaymentMethods.Id = BillingPaymentCreditCards.Id
LEFT JOIN ThirdPartyPaymentMethods ON BillingPaymentMethods.Id = ThirdPartyPaymentMethods.Id
LEFT JOIN BillingPaymentCash ON BillingPaymentMethods.Id = BillingPaymentCash.Id
LEFT JOIN BillingBillTypes ON BillingBillTypes.Id = BillingTransactions.TransactionBillTypeId
LEFT JOIN BillingPayers ON BillingTransactions.TransactionPayerId = BillingPayers.Id
LEFT JOIN (BillingInvoices AS BillingInvoices_1
           INNER JOIN vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders_1 ON BillingInvoices_1.Id = BillingInvoiceOrders_1.BillingInvoice_Id
           INNER JOIN Orders AS Orders_1 ON BillingInvoiceOrders_1.Order_Id = Orders_1.Id) ON BillingTransactions.ParentTransactionId = BillingInvoices_1.Id
LEFT JOIN Patients AS PatientOrder ON Orders_1.PatientId = PatientOrder.Id
LEFT JOIN (vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders
           INNER JOIN Orders ON BillingInvoiceOrders.Order_Id = Orders.Id
           INNER JOIN Patients ON Orders.PatientId = Patients.Id) ON BillingInvoices.Id = BillingInvoiceOrders.BillingInvoice_Id
LEFT JOIN Clients ON BillingTransactions.TransactionClientId = Clients.Id
LEFT JOIN Patients AS Patients_1 ON BillingTransactions.TransactionPatientId = Patients_1.Id;

CREATE VIEW "vwBillingOrders" AS
SELECT Ord.Id AS Id,
       Ord.Active AS Active,
       Ord.CreatedDate AS CreatedDate,
       Ord.LastModifiedDate AS LastModifiedDate,
       Ord.RowVersion AS RowVersion,
       Ord.CodeValue AS OrderCode,
       Ord.OrderDate AS OrderDate,
       Ord.CollectionDate AS OrderCollectionDate,
       Ord.ReceivedDate AS OrderReceivedDate,
       Ord.BillingInfoType AS OrderBillTo,
       Ord.Status AS OrderStatus,
       Ord.BillingStatus AS OrderBillingStatus,
       Ord.OrderStatusJob AS OrderStatusJob,
       Ord.PatientId AS PatientId,
       Ord.PatientLastName AS PatientLastName,
       Ord.PatientMiddleName AS PatientMiddleName,
       Ord.PatientFirstName AS PatientFirstName,
       Ord.PatientAddress AS PatientAddress,
       Ord.PatientCityId AS PatientCityId,
       C.Name AS PatientCity,
       Ord.PatientStateId AS PatientStateId,
       S.Name AS PatientState,
       Ord.PatientZipCodeId AS PatientZipCodeId,
       ZC.Code AS PatientZipCode,
       Ord.PatientZipCodeExtra AS PatientZipCodeExtra,
       Ord.PatientGender AS PatientGender,
       Patient.BirthDate AS PatientDoB,
       Ord.PatientBed AS Bed,
       Room.Name AS Room,
       Ord.PatientClientId AS ClientId,
       Client.Name AS Client,
       CASE WHEN Ord.PatientUnitId IS NOT NULL THEN Ord.PatientUnitId ELSE Unit.Id END AS UnitId,
       CASE WHEN Ord.PatientUnitId IS NOT NULL THEN oUnit.Code ELSE Unit.Code END AS Unit,
       M2MOBI.Position AS M2MOrderBillingPosition,
       M2MOBI.BillTypeId AS BillTypeId,
       M2MOBI.BillTypeName AS BillType,
       M2MOBI.PayerId AS PayerId,
       M2MOBI.PayerName AS Payer,
       Ord.Priority AS Priority,
       Ord.CollectedById AS CollectedById,
       Emp.LastName || ', ' || Emp.FirstName AS CollectedBy,
       M2MOBI.InsuranceId AS InsuranceId,
       (SELECT group_concat(ShortName, ', ') FROM (SELECT Tests.ShortName FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
         WHERE M2MOrderTest.OrderId = Ord.Id AND M2MOrderTest.Level = 0 ORDER BY Tests.ShortName)) AS TestNames,
       (SELECT group_concat(Name, ', ') FROM (SELECT T.Name FROM TagOrders INNER JOIN Tags T ON TagOrders.Tag_Id = T.Id
         WHERE TagOrders.Order_Id = Ord.Id ORDER BY T.Name)) AS Tags,
       (SELECT group_concat(Code, ', ') FROM (SELECT BD.Code FROM M2MBillingDiagnosisOrders INNER JOIN BillingDiagnosis BD ON M2MBillingDiagnosisOrders.DiagnosisId = BD.Id
         WHERE M2MBillingDiagnosisOrders.OrderId = Ord.Id ORDER BY BD.Code)) AS DiagnosisCodes,
       (SELECT group_concat(Name, '; ') FROM (SELECT PHY.LastName || ', ' || PHY.FirstName AS Name FROM OrdEnt_Orders_Physicians_Many INNER JOIN Physicians PHY ON OrdEnt_Orders_Physicians_Many.OrdEntPhysicianId = PHY.Id
         WHERE OrdEnt_Orders_Physicians_Many.orderId = Ord.Id ORDER BY PHY.LastName || ', ' || PHY.FirstName)) AS OrderingPhysicians,
       (SELECT group_concat(Name, '; ') FROM (SELECT BillingAditionalFees.Name FROM M2MBillingAditionalFeeOrder INNER JOIN BillingAditionalFees ON M2MBillingAditionalFeeOrder.AditionalFeeId = BillingAditionalFees.Id
         WHERE M2MBillingAditionalFeeOrder.OrderId = Ord.Id ORDER BY BillingAditionalFees.Name)) AS AditionalFee,
       (SELECT group_concat(Name, '; ') FROM (SELECT BillingTravelFees.Name FROM M2MBillingTravelFeeOrder INNER JOIN BillingTravelFees ON M2MBillingTravelFeeOrder.TravelFeeId = BillingTravelFees.Id
         WHERE M2MBillingTravelFeeOrder.OrderId = Ord.Id ORDER BY BillingTravelFees.Name)) AS TravelFee,
       M2MOBI1.PayerName AS Payer2,
       M2MOBI2.PayerName AS Payer3,
       M2MOBI1.InsuranceId AS InsuranceId2,
       M2MOBI2.InsuranceId AS InsuranceId3,
       Patient.Phone AS PatientPhone,
       Client.NPI AS ClientNPI,
       Ord.BillingSystemStatus AS BillingSystemStatus,
       Ord.PatientResponsability AS PatientResponsability,
       Patient.Code AS PatientCode,
       Client.Code AS ClientCode,
       OrderEligibilityLogs.EligibilityCheckStatus AS EligibilityCheckStatus,
       Ord.InjuryDate AS InjuryDate
FROM Orders Ord
INNER JOIN Patients Patient ON Ord.PatientId = Patient.Id
INNER JOIN Clients Client ON Ord.PatientClientId = Client.Id
LEFT JOIN Rooms Room ON Ord.PatientRoomId = Room.Id
LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
LEFT JOIN (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId,
                  PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId, BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
           FROM M2MOrderBillingInformation
           INNER JOIN PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id
           INNER JOIN BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id
           LEFT JOIN BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
           WHERE M2MOrderBillingInformation.Position = 0 AND M2MOrderBillingInformation.Active = 1 AND PatientBillingInformations.Active = 1) AS M2MOBI ON Ord.Id = M2MOBI.OrderId
LEFT JOIN (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId,
                  PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId, BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
           FROM M2MOrderBillingInformation
           INNER JOIN PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id
           INNER JOIN BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id
           LEFT JOIN BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
           WHERE M2MOrderBillingInformation.Position = 1 AND M2MOrderBillingInformation.Active = 1 AND PatientBillingInformations.Active = 1) AS M2MOBI1 ON Ord.Id = M2MOBI1.OrderId
LEFT JOIN (SELECT M2MOrderBillingInformation.OrderId, M2MOrderBillingInformation.BillingId, M2MOrderBillingInformation.Position, PatientBillingInformations.BillTypeId,
                  PatientBillingInformations.PayerId, PatientBillingInformations.InsuranceId, BillingBillTypes.Name AS BillTypeName, BillingPayers.Name AS PayerName
           FROM M2MOrderBillingInformation
           INNER JOIN PatientBillingInformations ON M2MOrderBillingInformation.BillingId = PatientBillingInformations.Id
           INNER JOIN BillingBillTypes ON PatientBillingInformations.BillTypeId = BillingBillTypes.Id
           LEFT JOIN BillingPayers ON PatientBillingInformations.PayerId = BillingPayers.Id
           WHERE M2MOrderBillingInformation.Position = 2 AND M2MOrderBillingInformation.Active = 1 AND PatientBillingInformations.Active = 1) AS M2MOBI2 ON Ord.Id = M2MOBI2.OrderId
LEFT JOIN Employees Emp ON Emp.Id = Ord.CollectedById
LEFT JOIN Cities C ON Ord.PatientCityId = C.Id
LEFT JOIN States S ON Ord.PatientStateId = S.Id
LEFT JOIN ZipCodes ZC ON Ord.PatientZipCodeId = ZC.Id
LEFT JOIN Units oUnit ON Ord.PatientUnitId = oUnit.Id
LEFT JOIN (SELECT OrderId, Status AS EligibilityCheckStatus, ROW_NUMBER() OVER (PARTITION BY OrderId ORDER BY CreatedDate DESC) AS RN
           FROM OrderEligibilityLogs) OrderEligibilityLogs ON Ord.Id = OrderEligibilityLogs.OrderId AND OrderEligibilityLogs.RN = 1;

CREATE VIEW "vwWebOrders" AS
SELECT Ord.Id AS Id,
       Ord.Active AS Active,
       Ord.CreatedDate AS CreatedDate,
       Ord.LastModifiedDate AS LastModifiedDate,
       Ord.RowVersion AS RowVersion,
       Ord.CodeValue AS OrderCode,
       Ord.OrderDate AS OrderDate,
       Ord.CollectionDate AS OrderCollectionDate,
       Ord.BillingInfoType AS OrderBillTo,
       Ord.Status AS OrderStatus,
       Ord.PatientId AS PatientId,
       Ord.PatientLastName AS PatientLastName,
       Ord.PatientMiddleName AS PatientMiddleName,
       Ord.PatientFirstName AS PatientFirstName,
       Ord.PatientAddress AS PatientAddress,
       Ord.PatientGender AS PatientGender,
       Patient.BirthDate AS PatientDoB,
       Ord.PatientBed AS Bed,
       Room.Name AS Room,
       Ord.PatientClientId AS ClientId,
       Client.Name AS Client,
       CASE WHEN Ord.PatientUnitId IS NOT NULL THEN Ord.PatientUnitId ELSE Unit.Id END AS UnitId,
       CASE WHEN Ord.PatientUnitId IS NOT NULL THEN oUnit.ShortName ELSE Unit.ShortName END AS Unit,
       (SELECT group_concat(ShortName, ', ') FROM (SELECT Tests.ShortName FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id
         WHERE M2MOrderTest.OrderId = Ord.Id AND M2MOrderTest.Level = 0 AND Tests.Id NOT IN (SELECT Test_Id FROM ClientTest1 WHERE Client_Id = Ord.PatientClientId)
         ORDER BY Tests.ShortName)) AS TestNames,
       CASE WHEN (Ord.BillingInfoType = 0 AND (Ord.BillingStatus = 1 OR Ord.BillingStatus = 2) AND (painfo.PatientId IS NULL OR diag.OrderId IS NULL OR phy.Order_Id IS NULL)) THEN 1 ELSE 0 END AS IsMissing,
       CASE WHEN CriticalNormalResults.OrderId IS NULL THEN 0 ELSE 1 END AS CriticalNormalResult,
       CASE WHEN CriticalToxicologyResults.OrderId IS NULL THEN 0 ELSE 1 END AS CriticalToxicologyResult,
       CASE WHEN CriticalMicrobiologyResults.OrderId IS NULL THEN 0 ELSE 1 END AS CriticalMicrobiologyResult,
       Ord.OnlineAckDateTime AS OnlineAckDateTime,
       Ord.OnlineAckUser AS OnlineAckUser,
       Client.WebAccess AS WebAccess,
       CASE WHEN EXISTS (SELECT 1 FROM M2MOrderSignatureImages WHERE M2MOrderSignatureImages.OrderId = Ord.Id) THEN 1 ELSE 0 END AS HasSignature
FROM Orders Ord
LEFT JOIN Patients Patient ON Ord.PatientId = Patient.Id
LEFT JOIN Clients Client ON Ord.PatientClientId = Client.Id
LEFT JOIN Rooms Room ON Ord.PatientRoomId = Room.Id
LEFT JOIN Units Unit ON Room.UnitId = Unit.Id
LEFT JOIN Units oUnit ON Ord.PatientUnitId = oUnit.Id
LEFT JOIN (SELECT PatientId FROM PatientBillingInformations
           WHERE PatientBillingInformations.InsuredLastName IS NOT NULL AND PatientBillingInformations.InsuredLastName <> ''
             AND PatientBillingInformations.InsuredFirstName IS NOT NULL AND PatientBillingInformations.InsuredFirstName <> ''
             AND PatientBillingInformations.InsuredAddress IS NOT NULL AND PatientBillingInformations.InsuredAddress <> ''
             AND PatientBillingInformations.InsuredGender IS NOT NULL AND PatientBillingInformations.InsuredGender <> ''
             AND PatientBillingInformations.InsuredRelationship IS NOT NULL AND PatientBillingInformations.InsuredRelationship <> ''
             AND PatientBillingInformations.InsuredBirthDate IS NOT NULL
             AND PatientBillingInformations.InsuredCityId IS NOT NULL
             AND PatientBillingInformations.InsuredStateId IS NOT NULL
             AND PatientBillingInformations.InsuredZipCodeId IS NOT NULL
             AND PatientBillingInformations.Active = 1
           GROUP BY PatientId) painfo ON painfo.PatientId = Ord.PatientId
LEFT JOIN (SELECT M2MBillingDiagnosisOrders.OrderId FROM M2MBillingDiagnosisOrders GROUP BY M2MBillingDiagnosisOrders.OrderId) diag ON diag.OrderId = Ord.Id
LEFT JOIN (SELECT OrdEnt_Orders_Physicians_Many.orderId AS Order_Id FROM OrdEnt_Orders_Physicians_Many GROUP BY OrdEnt_Orders_Physicians_Many.orderId) phy ON phy.Order_Id = Ord.Id
LEFT JOIN (SELECT M2MOrderTest.OrderId FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id INNER JOIN TestRuns ON M2MOrderTest.ValidRunId = TestRuns.Id
           WHERE M2MOrderTest.Cancelled = 0 AND M2MOrderTest.Released = 1 AND TestRuns.Flag LIKE '%CRITICAL%'
           GROUP BY M2MOrderTest.OrderId) CriticalNormalResults ON CriticalNormalResults.OrderId = Ord.Id
LEFT JOIN (SELECT M2MOrderTest.OrderId FROM M2MOrderTest INNER JOIN Tests ON M2MOrderTest.TestId = Tests.Id INNER JOIN TestRuns ON M2MOrderTest.ValidRunId = TestRuns.Id
           WHERE M2MOrderTest.Cancelled = 0 AND M2MOrderTest.Released = 1
             AND (Tests.Type = 64 OR Tests.Type = 128) AND TestRuns.ToxicologyVerificationValue = 'ABNORMAL'
             AND TestRuns.SpecialResult = 'POSITIVE' AND lower(TestRuns.ReportAs) NOT LIKE '%presumptive%'
           GROUP BY M2MOrderTest.OrderId) CriticalToxicologyResults ON CriticalToxicologyResults.OrderId = Ord.Id
LEFT JOIN (SELECT M2MOrderTest.OrderId FROM M2MOrderTest
           INNER JOIN MicrobiologyFinalResults ON M2MOrderTest.Id = MicrobiologyFinalResults.Id
           INNER JOIN M2MOrganismMicrobiologyFinalResult ON MicrobiologyFinalResults.Id = M2MOrganismMicrobiologyFinalResult.MicrobiologyFinalResultParentId
           INNER JOIN Organism ON M2MOrganismMicrobiologyFinalResult.OrganismId = Organism.Id
           WHERE Organism.MultiDrugResistant = 1
           GROUP BY M2MOrderTest.OrderId) CriticalMicrobiologyResults ON CriticalMicrobiologyResults.OrderId = Ord.Id;
