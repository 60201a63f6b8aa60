/*
 * Declares data access for per-diem invoices over BillingInvoicePerDiem. It reads patient DTOs by
 * client and date range or by invoice id, lists invoices and related transactions as search DTOs,
 * and writes invoice creation, status, sending-status, void and charge-status changes keyed by
 * invoice ids.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Rules.BillingRules;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices
{
    public interface IDAOInvoicePerDiem : IDAO<BillingInvoicePerDiem>
    {
        IList<PatientPerDiemDTO> GetPatientDto(int clientId, DateTime startDate, DateTime endDate);
        IList<TransactionSearchPerDiemDTO> GetAllInvoices();
        IList<PatientPerDiemDTO> GetPatientDtoById(int invoiceId);
        IList<TransactionSearchPerDiemDTO> GetRelatedTransactionsById(int invoiceId);
        /// <summary>
        /// userId is nullable, so creation can be requested without a user; the client id, date
        /// range and comment travel alongside the patient DTOs.
        /// </summary>
        void CreateInvoice(IList<PatientPerDiemDTO> patientDto, DateTime startDate, DateTime endDate, string comment, int? userId, int clientId);
        void UpdateSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status);
        void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status);
        void VoidInvoice(IEnumerable<int> invoiceIds);
        void UpdateStatusChargesToPaid(IEnumerable<int> ids);
        /// <summary>
        /// Maps entities the caller has already loaded to the same search DTO type that
        /// GetAllInvoices and GetRelatedTransactionsById return.
        /// </summary>
        IList<TransactionSearchPerDiemDTO> BuildTransactionSearchPerDiemDto(IEnumerable<BillingInvoicePerDiem> invoices);
    }
}
