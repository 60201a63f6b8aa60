/*
 * Reshapes vwTransactions, the view created by the Iteration118View_Transactions migration, so it
 * exposes the raw HoldCriteria value instead of the derived OnHold flag. Up and Down each send one
 * ALTER VIEW with the full view text. Only the select list differs; the FROM clause and every
 * other column stay the same. Up drops OnHold and appends HoldCriteria as the last column, while
 * Down restores OnHold between PatientResponsability and CreatedDate and removes HoldCriteria.
 * ALTER VIEW needs vwTransactions and vwBillingInvoicePatientInsuranceOrders to exist already, so
 * this migration has to run after the one that creates them.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Migrations.Release
{
    using System;
    using System.Data.Entity.Migrations;
    
    public partial class Iteration118vwTransactionHoldCriteria : DbMigration
    {
        /// <summary>
        /// Restates the whole view rather than adding one column, because ALTER VIEW replaces the
        /// full definition. Readers of vwTransactions that select OnHold stop working once this
        /// runs and must read HoldCriteria and compare it themselves. A HoldCriteria of 1 matches
        /// the old OnHold of 1, and every other value, NULL included, matched 0. The view's column
        /// set changes shape, so anything mapped to it by name or position has to match the new
        /// set.
        /// </summary>
        public override void Up()
        {
            // Keeps the join tree of the previous definition, so every BillingTransactions row
            // survives the outer joins. The invoice subtype tables tell the CASE expressions which
            // source to use. The two joins through vwBillingInvoicePatientInsuranceOrders supply
            // order and patient data from the transaction's own invoice (Orders, Patients) or from
            // its parent invoice (Orders_1). HoldCriteria is passed through as stored, so a value
            // such as 2 or 3 is now visible instead of collapsing to an OnHold of 0.
            // AdjustmentCodes and RemarkCodes stay constant empty-string columns.
            // PatientResponsability still reads 0 for any transaction without a
            // BillingInvoicesPatient row.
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
        /// Puts back the column set from before Up, giving vwTransactions the same select list and
        /// joins that Iteration118View_Transactions created, OnHold included. Any consumer already
        /// reading HoldCriteria from the view loses that column after rollback. The view itself
        /// still exists afterwards; dropping it is left to the earlier migration's Down, which runs
        /// only when rolling back further than this step.
        /// </summary>
        public override void Down()
        {
            // Re-derives OnHold with a CAST to bit: HoldCriteria 1 gives 1, and any other value
            // gives 0. NULL gives 0 too, because the CASE compares with = and falls to ELSE.
            // Example: rows with HoldCriteria 1, 2 and NULL read OnHold 1, 0 and 0. The rest of
            // the select list matches Up, so BillTo, PaymentMethod and the client and patient
            // columns are derived the same way in both directions. For instance, a transaction
            // with TransactionBillTypeId NULL and TransactionClientId 12 still reads BillTo 1, and
            // a check payment with CheckType 3 reads PaymentMethod 4.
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
    }
}
