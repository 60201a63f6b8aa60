/*
 * Creates three SQL Server views over the billing tables in Up and drops them in Down.
 * vwBillingInvoicePatientInsuranceOrders lists invoice-order links whose invoice has no
 * BillingInvoicesClient row. vwTransactions joins that view twice: once for a transaction's own
 * invoice and once for its parent invoice, to pull order and patient details. vwInvoiceOrders
 * stands apart, pairing invoice and order ids with the order's PatientId. Because vwTransactions
 * reads the first view, Up must create that view before it, and Down drops them in the reverse
 * order.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118View_Transactions : DbMigration
    {
        /// <summary>
        /// The order of the three Sql calls matters: vwTransactions refers to
        /// vwBillingInvoicePatientInsuranceOrders, and SQL Server needs a view's referenced objects
        /// to exist when the view is created. Each CREATE VIEW sits in its own Sql call because
        /// CREATE VIEW must be the only statement in its batch.
        /// </summary>
        public override void Up()
        {
            // Anti-join: the LEFT OUTER JOIN keeps every BillingInvoiceOrders row, and the IS NULL
            // filter drops those whose invoice also has a BillingInvoicesClient row. Example:
            // links (invoice 7, order 3) and (invoice 8, order 4), where only invoice 8 has a
            // client row, yield just (7, 3).
            Sql(@"CREATE VIEW [dbo].[vwBillingInvoicePatientInsuranceOrders]
                    AS
                    SELECT        BillingInvoiceOrders.BillingInvoice_Id, BillingInvoiceOrders.Order_Id
                    FROM            BillingInvoiceOrders LEFT OUTER JOIN
                                             BillingInvoicesClient ON BillingInvoiceOrders.BillingInvoice_Id = BillingInvoicesClient.Id
                    WHERE        (BillingInvoicesClient.Id IS NULL)"
            );

            // Pairs each invoice-order link with the order's PatientId and renames the ids to
            // InvoiceId and OrderID. The INNER JOIN drops any link whose Order_Id has no Orders
            // row, and nothing else in this migration reads this view.
            Sql(@"CREATE VIEW [dbo].[vwInvoiceOrders]
                    AS
                    SELECT        BillingInvoiceOrders.BillingInvoice_Id as InvoiceId, BillingInvoiceOrders.Order_Id as OrderID, Orders.PatientId
                    FROM            BillingInvoiceOrders INNER JOIN
                                             Orders ON BillingInvoiceOrders.Order_Id = Orders.Id"
            );

            // Every other table is outer-joined to BillingTransactions, the RIGHT OUTER JOIN
            // included, so each transaction appears once per matching join combination; invoice
            // subtype and payment tables share the transaction's Id. BillTo is 0 when a bill type
            // is set, else 1 when a client is set, else 2. Client and patient columns choose their
            // source by invoice kind: 'SEE INVOICE' or NULL for client invoices, the own-invoice
            // Orders for insurance invoices, otherwise Patients_1 or the parent invoice's
            // Orders_1. PaymentMethod maps cash to 0, credit card to 2, and CheckType 0, 3, 2, 1
            // to 1, 4, 3, 5.
            Sql(@"CREATE VIEW [dbo].[vwTransactions]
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

                              ELSE null END AS PaymentMethod,
                         BillingInvoices.Balance as Balance,
                         CAST(CASE WHEN BillingInvoicesPatient.Id IS NOT NULL THEN BillingInvoicesPatient.PatientResponsability ELSE 0 END AS bit) as PatientResponsability,
                         CAST(CASE WHEN HoldCriteria = 1 THEN 1 ELSE 0 END AS bit) AS OnHold,
                         BillingTransactions.CreatedDate,
                         BillingTransactions.LastModifiedDate,
                         BillingTransactions.RowVersion,
						 '' AS AdjustmentCodes,
						 '' AS RemarkCodes,
						 BillingTransactions.Active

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
                         BillingPaymentCash ON BillingPaymentMethods.Id = BillingPaymentCash.Id ON BillingTransactions.Id = BillingPayments.Id ON BillingBillTypes.Id = BillingTransactions.TransactionBillTypeId LEFT OUTER JOIN
                         BillingPayers ON BillingTransactions.TransactionPayerId = BillingPayers.Id LEFT OUTER JOIN
                         BillingInvoices AS BillingInvoices_1 INNER JOIN
                         vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders_1 ON BillingInvoices_1.Id = BillingInvoiceOrders_1.BillingInvoice_Id INNER JOIN
                         Orders AS Orders_1 ON BillingInvoiceOrders_1.Order_Id = Orders_1.Id ON BillingTransactions.ParentTransactionId = BillingInvoices_1.Id LEFT OUTER JOIN
                         vwBillingInvoicePatientInsuranceOrders AS BillingInvoiceOrders INNER JOIN
                         Orders ON BillingInvoiceOrders.Order_Id = Orders.Id INNER JOIN
                         Patients ON Orders.PatientId = Patients.Id ON BillingInvoices.Id = BillingInvoiceOrders.BillingInvoice_Id LEFT OUTER JOIN
                         Clients ON BillingTransactions.TransactionClientId = Clients.Id LEFT OUTER JOIN
                         Patients AS Patients_1 ON BillingTransactions.TransactionPatientId = Patients_1.Id"
            );
        }
        
        /// <summary>
        /// Reverses Up. vwTransactions is dropped first because it reads
        /// vwBillingInvoicePatientInsuranceOrders, then the other two views go.
        /// </summary>
        public override void Down()
        {
            Sql(@"DROP VIEW [dbo].[vwTransactions]");
            Sql(@"DROP VIEW [dbo].[vwInvoiceOrders]");
            Sql(@"DROP VIEW [dbo].[vwBillingInvoicePatientInsuranceOrders]");
        }
    }
}
