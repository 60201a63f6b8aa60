/*
 * Gathers the IDs of the payments that can be edited together for one payment transaction, grouped
 * by the parent transaction they belong to, and turns that grouping into the invoice part of the
 * returned DTO. EDI payments walk their payment method's payments, either all of them or only the
 * requested one, and attach each payment's child payments. Other types resolve the parent payment
 * and collect its negative adjustments. The grouping, the payment-method DTO and an amount then go
 * to an overload of the same name.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        public PaymentInsuranceEditabledDTO GetEditableTransactions(int transactionId, BillingTransactionType transactionType, bool allTransactions)
        {
            var dto = new PaymentInsuranceEditabledDTO
            {
                TransactionType = transactionType
            };
            // Keys are parent transaction IDs. Each value lists the payment IDs grouped under that
            // parent.
            var paymentsIdInvoice = new Dictionary<int, List<int>>();
            // Stays zero on the EDI branch. Only the other branch sets it, to the requested
            // transaction's amount.
            decimal amountPayments = 0;
            if (transactionType == BillingTransactionType.EDIPayment)
            {
                // Single throws if no row, or more than one row, has this ID, so the transaction
                // must exist.
                var method = _context.GetRepository<BillingPayment>()
                    .GetAll(false)
                    .Where(t => t.Id == transactionId)
                    .Select(t => t.PaymentMethod)
                    .Single();
                dto.PaymentInfo = GetPaymentMethodDTO(method);
                // With allTransactions set, every payment of the method is considered, not only
                // the requested one.
                Func<BillingPayment, bool> transactionFilter = t => true;
                if (!allTransactions)
                {
                    transactionFilter = t => t.Id == transactionId;
                }
                var ediPaymentsTransactions = method.Payments
                    .Where(transactionFilter)
                    .Where(t => t.HoldCriteria == BillingHoldCriteria.NotOnHold && t.ParentTransactionId.HasValue)
                    .Select(t => new { TransactionId = t.Id, ParentTransactionId = t.ParentTransactionId.Value })
                    .ToArray();
                var paymentIds = ediPaymentsTransactions.Select(t => t.TransactionId);
                // Loads, in one query, the payments whose PaymentId points at one of the selected
                // EDI payments, which are their child payments.
                var parentPayments = _context.GetRepository<BillingPayment>()
                    .GetAll(false)
                    .Where(t => t.PaymentId != null && paymentIds.Contains(t.PaymentId.Value))
                    .Select(t => new { TransactionId = t.Id, t.PaymentId })
                    .ToArray();
                foreach (var item in ediPaymentsTransactions)
                {
                    var paymentsWithSamePId = new List<int> { item.TransactionId };
                    paymentsWithSamePId.AddRange(parentPayments.Where(t => t.PaymentId == item.TransactionId).Select(t => t.TransactionId).ToList());
                    // Several EDI payments can share a parent, so their lists are appended under
                    // one key. Example: payments 10 and 11 under parent 5, with payment 20
                    // pointing at 10, give {5: [10, 20, 11]}.
                    if (paymentsIdInvoice.ContainsKey(item.ParentTransactionId))
                    {
                        paymentsIdInvoice[item.ParentTransactionId].AddRange(paymentsWithSamePId);
                    }
                    else
                    {
                        paymentsIdInvoice.Add(item.ParentTransactionId, paymentsWithSamePId);
                    }
                }

            }
            else
            {
                // When the transaction hangs off a parent payment, the parent's payment method is
                // used instead of its own.
                var method = _context.GetRepository<BillingPayment>()
                    .GetAll(false)
                    .Where(t => t.Id == transactionId)
                    .Select(t => t.Payment != null ? t.Payment.PaymentMethod : t.PaymentMethod)
                    .Single();
                dto.PaymentInfo = GetPaymentMethodDTO(method);
                var transaction = _context.GetRepository<BillingPayment>()
                    .GetAll(false)
                    .Single(x => x.Id == transactionId);
                var parentPayment = transaction.Payment;
                amountPayments = transaction.Amount;
                if (parentPayment != null)
                {
                    // The list starts with the parent, then the requested transaction, followed by
                    // the parent's negative transactions that are not on hold.
                    var paymentsIds = new List<int> { parentPayment.Id, transaction.Id };
                    var transactions = _context.GetRepository<BillingPayment>()
                        .GetAll(false)
                        .Where(t => t.PaymentId != null && parentPayment.Id == t.PaymentId.Value)
                        .Where(x => x.HoldCriteria == BillingHoldCriteria.NotOnHold && x.TransactionType == BillingTransactionType.Negative)
                        .Select(t => new
                        {
                            t.Id,
                            t.PaymentId
                        })
                        .ToArray();
                    paymentsIds.AddRange(transactions.Where(t => t.PaymentId == parentPayment.Id).Select(t => t.Id).ToList());
                    paymentsIdInvoice.Add(parentPayment.ParentTransactionId.Value, paymentsIds);

                }
                else
                {
                    paymentsIdInvoice.Add(transaction.ParentTransactionId.Value, new List<int> { transaction.Id });
                }
            }
            // The overload receives the parent-to-payments grouping, the payment method and the
            // amount, and its result becomes the DTO's invoices.
            var invoicesDTO = GetEditableTransactions(paymentsIdInvoice, dto.PaymentInfo, amountPayments);
            dto.Invoices = invoicesDTO;
            return dto;
        }
    }
}
