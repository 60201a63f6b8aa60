/*
 * Handles insurance payments on invoices through an insurance-payment data access object that the
 * service creates in its constructor and disposes in Dispose. A caller can read payment info for
 * invoices and post a payment, and can update posted payments in several ways: with or without
 * payment info, with an on-hold flag, or for imported overpayments. It can also drop on-hold
 * payments, read editable or imported transactions, and create or read patient responsibility for
 * charges. Each method forwards its arguments unchanged, so totals, hold handling and persistence
 * all happen in the data access object.
 */
#region Using Directives

using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;

#endregion Using Directives

namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{ 
    public class PaymentInsuranceService : IDisposable
    {
        #region Private Properties

        private readonly IDAOPaymentInsurance _dao;

        #endregion Private Properties

        #region Public Constructors

        public PaymentInsuranceService(string connectionString, SqlConfiguration configuration)          
        {
            _dao = new DAOPaymentInsurance(connectionString, configuration);
        }

        #endregion Public Constructors

        public void Dispose()
        {
            _dao?.Dispose();
        }

        public IList<PaymentInsuranceDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
           return _dao.GetInvoicesInfo(invoiceIds);
        }

        public void PostPayment(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId)
        {
            _dao.PostPayment(invoices, payInfo, currentUserId);
        }

        /// <summary>
        /// Takes payment info but no on-hold flag, unlike UpdatePostPayments below;
        /// UpdatePaymentsAllChanges right after takes no payment info at all.
        /// </summary>
        public void UpdatePostPaymentsAllChanges(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId)
        {
            _dao.UpdatePostPaymentsAllChanges(invoices, payInfo, currentUserId);
        }

        public void UpdatePaymentsAllChanges(IEnumerable<PaymentInsuranceDTO> invoices, int? currentUserId)
        {
            _dao.UpdatePaymentsAllChanges(invoices, currentUserId);
        }

        public void UpdateImportedOverPayments(IEnumerable<PaymentInsuranceDTO> invoices, int? currentUserId)
        {
            _dao.UpdateImportedOverPayments(invoices, currentUserId);
        }

        /// <summary>
        /// Takes only the invoices; no user id is passed for this removal, unlike the update
        /// methods around it.
        /// </summary>
        public void RemoveOnHoldPayments(IEnumerable<PaymentInsuranceDTO> invoices)
        {
            _dao.RemoveOnHoldPayments(invoices);
        }

        /// <summary>
        /// The transaction type and the allPayments flag go through with the id, and the answer
        /// comes back as one editable-transactions DTO rather than a list.
        /// </summary>
        public PaymentInsuranceEditabledDTO GetEditableTransactions(int transactionId, BillingTransactionType transactionType, bool allPayments)
        {
            return _dao.GetEditableTransactions(transactionId, transactionType, allPayments);
        }

        public IEnumerable<PaymentInsuranceDTO> GetEditableTransactionsByInvoice(IEnumerable<int> invoiceId)
        {
            return _dao.GetEditableTransactionsByInvoice(invoiceId);
        }

        /// <summary>
        /// If the caller leaves out billingHoldCriteria, Credit is passed to the data access
        /// object. Callers that need imported transactions under another hold criteria must pass it
        /// explicitly.
        /// </summary>
        public IEnumerable<PaymentInsuranceDTO> GetImportedTransactions(IEnumerable<int> invoiceIds, BillingHoldCriteria billingHoldCriteria = BillingHoldCriteria.Credit)
        {
            return _dao.GetImportedTransactions(invoiceIds, billingHoldCriteria);
        }

        /// <summary>
        /// onHold defaults to false and is forwarded as given, so a call without it behaves like a
        /// call with onHold set to false.
        /// </summary>
        public void UpdatePostPayments(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId, bool onHold = false)
        {
            _dao.UpdatePostPayments(invoices, payInfo, currentUserId, onHold);
        }

        public void CreatePatientResponsability(IEnumerable<PaymentInsuranceDTO> invoices)
        {
            _dao.CreatePatientResponsability(invoices);
        }

        /// <summary>
        /// Reads charge info for patient responsibility by charge id; the next method takes the
        /// same ids but calls the data access object's imported variant.
        /// </summary>
        public IEnumerable<ChargePatientResponsabilityDTO> GetChargeInfoPatientResponsability(IEnumerable<int> chargeIds)
        {
            return _dao.GetChargeInfoPatientResponsability(chargeIds);
        }

        public IEnumerable<ChargePatientResponsabilityDTO> GetImportedChargeInfoPatientResponsability(IEnumerable<int> chargeIds)
        {
            return _dao.GetImportedChargeInfoPatientResponsability(chargeIds);
        }
    }
}
