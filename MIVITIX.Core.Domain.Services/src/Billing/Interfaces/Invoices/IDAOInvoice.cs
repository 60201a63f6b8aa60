/*
 * Declares general invoice data access. It reads invoices as InvoiceDTO by status, id or order,
 * and maps invoice ids to related order, charge and client ids. It also does bulk status,
 * sending-status and comment updates, and filters id sets by bill-to type or statuses. Most
 * operations take id sets, so one call's output can feed another.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices
{
    /// <summary>
    /// Data Access Interface for Invoice Entity
    /// </summary> 	
    public interface IDAOInvoice : IDAO<BillingInvoice>, IDisposable
    {
        #region Methods

        IEnumerable<InvoiceDTO> GetAllInvoices();

        /// <summary>
        /// Callers that omit the except argument pass false.
        /// </summary>
        IEnumerable<InvoiceDTO> GetInvoicesByStatus(BillingInvoiceStatus status,
            bool except = false);

        IEnumerable<InvoiceDTO> GetInvoicesById(IEnumerable<int> invoiceIds);

        IEnumerable<int> GetOrderByInvoiceIds(IEnumerable<int> invoiceIds);

        IEnumerable<int> GetChargesByInvoiceIds(IEnumerable<int> invoiceIds);

        IEnumerable<int> GetChargesToRebillByInvoiceIds(IEnumerable<int> invoiceIds);
        IEnumerable<int> GetChargesToRebillPatientResponsability(IEnumerable<int> invoiceIds);

        IEnumerable<int> GetClientByInvoiceIds(IEnumerable<int> invoiceIds);

        IEnumerable<InvoiceDTO> GetInvoicesByOrder(int orderId);

        IEnumerable<InvoiceDTO> GetInvoicesByOrderIds(IEnumerable<int> orderIds);

        void UpdateStatus(IEnumerable<int> invoiceIds, BillingInvoiceStatus status);

        void UpdateStatusChargesToPaid(IEnumerable<int> ids);

        void UpdateStatusChargesToPending(IEnumerable<int> ids);

        void UpdateSendingStatus(IEnumerable<int> invoiceIds, BillingSendingStatus status);

        /// <summary>
        /// Both filters take and return ids, so one can feed the other, for example
        /// FilterByStatus(FilterByBillTo(ids, billTo), statuses).
        /// </summary>
        IEnumerable<int> FilterByBillTo(IEnumerable<int> invoiceIds, BillingType billTo);

        IEnumerable<int> FilterByStatus(IEnumerable<int> invoiceIds, IEnumerable<BillingInvoiceStatus> statusList);

        /// <summary>
        /// A single reportComment string is passed for the whole id set, while
        /// GetInvoiceReportComment reads by one id.
        /// </summary>
        void UpdateReportComments(IEnumerable<int> ids, string reportComment);
        string GetInvoiceReportComment(int id);

        #endregion
    }
}
