/*
 * Redefines the vwTransactions view so that the patient name and birth date columns follow the
 * invoice a transaction belongs to, and Down puts the prior definition back. Each method issues a
 * single ALTER VIEW, so the view must already exist and its whole text is replaced every time. The
 * view flattens billing transactions into one row shape, together with their invoice subtype,
 * payment method, payer, client, bill type and the orders behind the invoice or the parent
 * invoice. Up and Down differ only in the PatientFirstName, PatientLastName and PatientBirthDate
 * expressions and in one added join.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118vwTransactionPatientInfoInsurance : DbMigration
    {
        /// <summary>
        /// Each CASE takes the first branch whose invoice subtype row joined. A client invoice
        /// shows 'SEE INVOICE' or NULL, an insurance invoice reads from its own order, and a
        /// patient invoice now reads from Patients_1, the patient on the transaction itself. Any
        /// other transaction falls to ELSE and reads the order of its parent invoice. For example,
        /// take a payment whose ParentTransactionId is invoice 7, which has an order for patient
        /// 12. Its names come from that order's PatientFirstName and PatientLastName, and its birth
        /// date comes from patient 12 through the PatientOrder join.
        /// </summary>
        public override void Up()
        {
            // BillTo is 0 when the transaction has a bill type, else 1 when it has a client, else
            // 2. PaymentMethod maps cash to 0 and credit card to 2. Check types 0, 3, 2 and 1 map
            // to 1, 4, 3 and 5, third-party type 0 maps to 6, and anything else gives NULL. Checks
            // are tested before third-party, so a method row found in both tables gets the check
            // code. PatientResponsability is cast to bit and is 0 for anything but a patient
            // invoice. The PatientOrder join sits after the Orders_1 group because its ON clause
            // needs Orders_1 in scope. Since it is a LEFT JOIN, a transaction with no parent order
            // still appears, with a NULL birth date.
            Sql(@"ALTER VIEW [dbo].[vwTransactions]
                        AS
                        SELECT  
                         BillingTransactions.Id,
                         BillingTransactions.Code,
                         BillingTransactions.TransactionType AS Type,
                         BillingTransactions.Amount, BillingTransactions.Date,
                         BillingTransactions.ParentTransactionId,
                         BillingTransactions.TransactionBillTypeId AS BillTypeId,
                         CASE WHEN TransactionBillTypeId IS NOT NULL THEN 0 WHEN TransactionClientId IS NOT NULL THEN 1 ELSE 2 END AS BillTo,
                         BillingBillTypes.Name AS BillType,
                         BillingTransactions.TransactionPayerId AS PayerId,
                         BillingPayers.Name AS Payer,
						 CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN TransactionClientId WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientClientId WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.PatientClientId ELSE Orders_1.PatientClientId END AS ClientId,
                         Clients.Name as Client,
                         BillingTransactions.TransactionClientId,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN NULL WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientId WHEN BillingInvoicesPatient.Id IS NOT NULL THEN TransactionPatientId ELSE Orders_1.PatientId END AS PatientId,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientFirstName  WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Patients_1.FirstName ELSE Orders_1.PatientFirstName END AS PatientFirstName,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientLastName WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Patients_1.LastName ELSE Orders_1.PatientLastName END AS PatientLastName,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN NULL WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Patients.BirthDate WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Patients_1.BirthDate ELSE PatientOrder.BirthDate END AS PatientBirthDate,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.CodeValue WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.CodeValue ELSE Orders_1.CodeValue END AS OrderCode,
                         BillingInvoices.Status AS InvoiceStatus,
                         BillingInvoices.SendingStatus AS InvoiceSendingStatus,
                         CASE WHEN BillingPaymentCash.Id IS NOT NULL THEN 0

                              WHEN BillingPaymentCreditCards.Id IS NOT NULL THEN 2

                              WHEN BillingPaymentChecks.CheckType = 0 THEN 1

                              WHEN BillingPaymentChecks.CheckType = 3 THEN 4

                              WHEN BillingPaymentChecks.CheckType = 2 THEN 3

                              WHEN BillingPaymentChecks.CheckType = 1 THEN 5

							  WHEN ThirdPartyPaymentMethods.ThirdPartyPayment = 0 THEN 6

                              ELSE null END AS PaymentMethod,
                         BillingInvoices.Balance as Balance,
                         CAST(CASE WHEN BillingInvoicesPatient.Id IS NOT NULL THEN BillingInvoicesPatient.PatientResponsability ELSE 0 END AS bit) as PatientResponsability,                         
                         BillingTransactions.CreatedDate,						 
                         BillingTransactions.LastModifiedDate,
                         BillingTransactions.RowVersion,
						 '' AS AdjustmentCodes,
						 '' AS RemarkCodes,
						 BillingTransactions.Active,
						 BillingTransactions.HoldCriteria as HoldCriteria

FROM            BillingBillTypes RIGHT OUTER JOIN
                         BillingTransactions LEFT OUTER JOIN
                         BillingInvoices ON BillingTransactions.Id = BillingInvoices.Id LEFT OUTER JOIN
                         BillingInvoicesClient ON BillingInvoices.Id = BillingInvoicesClient.Id LEFT OUTER JOIN
                         BillingInvoicesInsuarance ON BillingInvoices.Id = BillingInvoicesInsuarance.Id LEFT OUTER JOIN
                         BillingInvoicesPatient ON BillingInvoices.Id = BillingInvoicesPatient.Id LEFT OUTER JOIN
                         BillingPaymentChecks RIGHT OUTER JOIN
                         BillingPayments LEFT OUTER JOIN
                         BillingPaymentMethods ON BillingPayments.PaymentMethodId = BillingPaymentMethods.Id ON BillingPaymentChecks.Id = BillingPaymentMethods.Id LEFT OUTER JOIN
                         BillingPaymentCreditCards ON BillingPaymentMethods.Id = BillingPaymentCreditCards.Id LEFT OUTER JOIN
						 ThirdPartyPaymentMethods ON BillingPaymentMethods.Id = ThirdPartyPaymentMethods.Id LEFT OUTER JOIN
                         BillingPaymentCash ON BillingPaymentMethods.Id = BillingPaymentCash.Id ON BillingTransactions.Id = BillingPayments.Id ON BillingBillTypes.Id = BillingTransactions.TransactionBillTypeId LEFT OUTER JOIN
                         BillingPayers ON BillingTransactions.TransactionPayerId = BillingPayers.Id LEFT OUTER JOIN
                         BillingInvoices AS BillingInvoices_1 INNER JOIN
                         vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders_1 ON BillingInvoices_1.Id = BillingInvoiceOrders_1.BillingInvoice_Id INNER JOIN
                         Orders AS Orders_1 ON BillingInvoiceOrders_1.Order_Id = Orders_1.Id ON BillingTransactions.ParentTransactionId = BillingInvoices_1.Id LEFT JOIN 
						 Patients AS PatientOrder ON Orders_1.PatientId = PatientOrder.Id LEFT OUTER JOIN
                         vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders INNER JOIN
                         Orders ON BillingInvoiceOrders.Order_Id = Orders.Id INNER JOIN
                         Patients ON Orders.PatientId = Patients.Id ON BillingInvoices.Id = BillingInvoiceOrders.BillingInvoice_Id LEFT OUTER JOIN
                         Clients ON BillingTransactions.TransactionClientId = Clients.Id LEFT OUTER JOIN
                         Patients AS Patients_1 ON BillingTransactions.TransactionPatientId = Patients_1.Id ");
        }
        
        /// <summary>
        /// Restores the earlier vwTransactions text. In it, patient invoices and other transactions
        /// both take names and birth date from Patients_1, the patient set on the transaction
        /// itself, and the PatientOrder join is gone. For the payment traced in Up, this version
        /// shows NULL names and birth date whenever the payment's TransactionPatientId is NULL,
        /// even though its parent invoice's order has a patient. Every other column keeps the same
        /// expression as in Up, so rolling back changes only what those three columns show.
        /// </summary>
        public override void Down()
        {
            // The ELSE branches of PatientFirstName, PatientLastName and PatientBirthDate read
            // Patients_1 directly, and there is no separate patient-invoice branch. PatientId and
            // OrderCode still follow the parent invoice's Orders_1 row, while the names follow the
            // transaction's own patient. Because ALTER VIEW replaces the whole definition, this
            // text must match the view as it stood before Up for Down to be a true inverse, and
            // any column change has to be written out in full.
            Sql(@"ALTER VIEW [dbo].[vwTransactions]
                        AS
                        SELECT  
                         BillingTransactions.Id,
                         BillingTransactions.Code,
                         BillingTransactions.TransactionType AS Type,
                         BillingTransactions.Amount, BillingTransactions.Date,
                         BillingTransactions.ParentTransactionId,
                         BillingTransactions.TransactionBillTypeId AS BillTypeId,
                         CASE WHEN TransactionBillTypeId IS NOT NULL THEN 0 WHEN TransactionClientId IS NOT NULL THEN 1 ELSE 2 END AS BillTo,
                         BillingBillTypes.Name AS BillType,
                         BillingTransactions.TransactionPayerId AS PayerId,
                         BillingPayers.Name AS Payer,
						 CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN TransactionClientId WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientClientId WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.PatientClientId ELSE Orders_1.PatientClientId END AS ClientId,
                         Clients.Name as Client,
                         BillingTransactions.TransactionClientId,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN NULL WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientId WHEN BillingInvoicesPatient.Id IS NOT NULL THEN TransactionPatientId ELSE Orders_1.PatientId END AS PatientId,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientFirstName ELSE Patients_1.FirstName END AS PatientFirstName,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.PatientLastName ELSE Patients_1.LastName END AS PatientLastName,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN NULL WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Patients.BirthDate ELSE Patients_1.BirthDate END AS PatientBirthDate,
                         CASE WHEN BillingInvoicesClient.Id IS NOT NULL THEN 'SEE INVOICE' WHEN BillingInvoicesInsuarance.Id IS NOT NULL THEN Orders.CodeValue WHEN BillingInvoicesPatient.Id IS NOT NULL THEN Orders.CodeValue ELSE Orders_1.CodeValue END AS OrderCode,
                         BillingInvoices.Status AS InvoiceStatus,
                         BillingInvoices.SendingStatus AS InvoiceSendingStatus,
                         CASE WHEN BillingPaymentCash.Id IS NOT NULL THEN 0

                              WHEN BillingPaymentCreditCards.Id IS NOT NULL THEN 2

                              WHEN BillingPaymentChecks.CheckType = 0 THEN 1

                              WHEN BillingPaymentChecks.CheckType = 3 THEN 4

                              WHEN BillingPaymentChecks.CheckType = 2 THEN 3

                              WHEN BillingPaymentChecks.CheckType = 1 THEN 5

							  WHEN ThirdPartyPaymentMethods.ThirdPartyPayment = 0 THEN 6

                              ELSE null END AS PaymentMethod,
                         BillingInvoices.Balance as Balance,
                         CAST(CASE WHEN BillingInvoicesPatient.Id IS NOT NULL THEN BillingInvoicesPatient.PatientResponsability ELSE 0 END AS bit) as PatientResponsability,                         
                         BillingTransactions.CreatedDate,						 
                         BillingTransactions.LastModifiedDate,
                         BillingTransactions.RowVersion,
						 '' AS AdjustmentCodes,
						 '' AS RemarkCodes,
						 BillingTransactions.Active,
						 BillingTransactions.HoldCriteria as HoldCriteria

FROM            BillingBillTypes RIGHT OUTER JOIN
                         BillingTransactions LEFT OUTER JOIN
                         BillingInvoices ON BillingTransactions.Id = BillingInvoices.Id LEFT OUTER JOIN
                         BillingInvoicesClient ON BillingInvoices.Id = BillingInvoicesClient.Id LEFT OUTER JOIN
                         BillingInvoicesInsuarance ON BillingInvoices.Id = BillingInvoicesInsuarance.Id LEFT OUTER JOIN
                         BillingInvoicesPatient ON BillingInvoices.Id = BillingInvoicesPatient.Id LEFT OUTER JOIN
                         BillingPaymentChecks RIGHT OUTER JOIN
                         BillingPayments LEFT OUTER JOIN
                         BillingPaymentMethods ON BillingPayments.PaymentMethodId = BillingPaymentMethods.Id ON BillingPaymentChecks.Id = BillingPaymentMethods.Id LEFT OUTER JOIN
                         BillingPaymentCreditCards ON BillingPaymentMethods.Id = BillingPaymentCreditCards.Id LEFT OUTER JOIN
						 ThirdPartyPaymentMethods ON BillingPaymentMethods.Id = ThirdPartyPaymentMethods.Id LEFT OUTER JOIN
                         BillingPaymentCash ON BillingPaymentMethods.Id = BillingPaymentCash.Id ON BillingTransactions.Id = BillingPayments.Id ON BillingBillTypes.Id = BillingTransactions.TransactionBillTypeId LEFT OUTER JOIN
                         BillingPayers ON BillingTransactions.TransactionPayerId = BillingPayers.Id LEFT OUTER JOIN
                         BillingInvoices AS BillingInvoices_1 INNER JOIN
                         vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders_1 ON BillingInvoices_1.Id = BillingInvoiceOrders_1.BillingInvoice_Id INNER JOIN
                         Orders AS Orders_1 ON BillingInvoiceOrders_1.Order_Id = Orders_1.Id ON BillingTransactions.ParentTransactionId = BillingInvoices_1.Id LEFT OUTER JOIN
                         vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders INNER JOIN
                         Orders ON BillingInvoiceOrders.Order_Id = Orders.Id INNER JOIN
                         Patients ON Orders.PatientId = Patients.Id ON BillingInvoices.Id = BillingInvoiceOrders.BillingInvoice_Id LEFT OUTER JOIN
                         Clients ON BillingTransactions.TransactionClientId = Clients.Id LEFT OUTER JOIN
                         Patients AS Patients_1 ON BillingTransactions.TransactionPatientId = Patients_1.Id");
        }
    }
}
