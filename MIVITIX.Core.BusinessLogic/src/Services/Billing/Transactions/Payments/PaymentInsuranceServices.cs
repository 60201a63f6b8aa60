/*
 * Checks whether a billing payment came from an insurance import, and puts on hold the invoices,
 * payments and adjustments named by a batch of imported insurance payment DTOs. Both methods read
 * through the same unit of work. That unit of work is either built from a connection string or
 * injected, and Dispose disposes it in both cases. Hold flags are only set on the loaded entities,
 * and one BulkCommit at the end saves them together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces.Services.Billing.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;


namespace MIVITIX.Core.BusinessLogic.Services.Billing.Transactions.Payments
{
    public class PaymentInsuranceServices : IPaymentInsuranceServices, IDisposable
    {
        private readonly string _connectionString;
        private readonly SqlConfiguration _configuration;
        /// <summary>
        /// Used for every query and for BulkCommit; Dispose disposes it even when it was passed in
        /// by a caller.
        /// </summary>
        private readonly IUnitOfWork _context;

        public PaymentInsuranceServices(string connectionString, SqlConfiguration configuration)
        {
            _connectionString = connectionString;
            _configuration = configuration;
            _context = new EfUnitOfWork(_connectionString);
        }

        /// <summary>
        /// With this constructor _connectionString and _configuration stay null; only the given
        /// unit of work is used.
        /// </summary>
        public PaymentInsuranceServices(IUnitOfWork context)
        {
            _context = context;
        }


        #region IDisposable Support

        public void Dispose()
        {
            _context?.Dispose();
        }

        #endregion

        #region IPaymentInsuranceServices

        /// <summary>
        /// True when the payment itself, or the payment its PaymentId points to, has a non-null,
        /// non-empty InsurancePaymentIdentifier. Example: payment 5 with PaymentId 3 checks ids {5,
        /// 3}; an unknown id checks only itself and gives false.
        /// </summary>
        public bool IsImportdPayment(int paymentId)
        {

            var ids = new List<int> { paymentId };
            // Null when no row has this Id or when its PaymentId is null; then only the given id
            // is checked.
            int? paymentIdBill = _context.GetRepository<BillingPayment>().GetAll()
                .Where(t => t.Id == paymentId
                && t.PaymentId != null)
                .Select(t => t.PaymentId)
                .SingleOrDefault();
            if (paymentIdBill != null)
            {
                ids.Add(paymentIdBill.Value);
            }
            // An empty identifier is treated the same as null, so such a payment does not count as
            // imported.
            return _context.GetRepository<BillingPayment>().GetAll().Any(t => ids.Contains(t.Id) && t.InsurancePaymentIdentifier != null && t.InsurancePaymentIdentifier != "");


        }

        /// <summary>
        /// A null or empty batch returns at once, with no queries and no commit.
        /// </summary>
        public void SetImportedPaymentsOnHoldOnly(IEnumerable<PaymentInsuranceDTO> invoices)
        {
            var invoicesList = (invoices ?? (new List<PaymentInsuranceDTO>())).ToList();
            if (!invoicesList.Any())
                return;

            // Distinct invoice ids are split with Split(1000), and each chunk is loaded with
            // GetById.
            var invoicesToHold = invoicesList.Select(x => x.InvoiceId).Distinct().ToList().Split(1000)
                .SelectMany(chunk => _context.GetRepository<BillingTransaction>().GetById(chunk)).ToList();
            // Collects each DTO's PaymentId together with the Id of each charge's
            // EditableSourcePayment. A missing source becomes 0, and ids of 0 or below are
            // dropped. Example: PaymentId 7 plus sources 7 and null gives {7}.
            var paymentIdsToHold = (from p in invoicesList.Select(p => p.PaymentId)
                    .Union(invoicesList.SelectMany(p => p.Charges ?? new List<PaymentInsuranceChargesDTO>())
                        .Select(c => c.EditableSourcePayment?.Id ?? 0))
                    .Where(id => id > 0)
                select p).Distinct().ToList();
            // Adjustment ids come only from the charges' EditableSourceAdjusment and are later
            // loaded from the BillingPayment repository.
            var adjustmentIdsToHold = (from p in invoicesList.SelectMany(p => p.Charges ?? new List<PaymentInsuranceChargesDTO>())
                .Select(c => c.EditableSourceAdjusment?.Id ?? 0).Where(id => id > 0) select p).Distinct().ToList();

            // An empty id list skips the query and uses an empty list.
            var othersPayments = paymentIdsToHold.Any()
                ? paymentIdsToHold
                    .Split(1000).SelectMany(chunk => _context.GetRepository<BillingPayment>().GetAll().Where(p => chunk.Contains(p.Id)))
                    .ToList()
                : new List<BillingPayment>();

            var othersAdjustments = adjustmentIdsToHold.Any()
                ? adjustmentIdsToHold.Split(1000).SelectMany(chunk => _context.GetRepository<BillingPayment>().GetAll()
                    .Where(p => chunk.Contains(p.Id)))
                    .ToList()
                : new List<BillingPayment>();
            

            othersPayments.ForEach(p =>  p.HoldCriteria = BillingHoldCriteria.Hold);
            othersAdjustments.ForEach(p =>  p.HoldCriteria = BillingHoldCriteria.Hold);
            invoicesToHold.ForEach(p =>  p.HoldCriteria = BillingHoldCriteria.Hold);
            // Saves all three sets of hold flags in one bulk commit; nothing is written before
            // this call.
            _context.BulkCommit();
        }

        #endregion

    }
}
