/*
 * Builds insurance payment DTOs for a set of invoice ids. It loads payments whose parent is one of
 * those invoices, splits them into top-level payments and payments that point to another payment
 * through PaymentId, and joins each top-level payment with its invoice's order, patient, payer and
 * bill type details. Payments and invoice rows are each read once and then matched in memory. Each
 * DTO also carries payment method info and the editable charges for the payment together with its
 * child payments.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// If no payment's parent id is in invoiceIds, the loop never runs and an empty list is
        /// returned.
        /// </summary>
        public IEnumerable<PaymentInsuranceDTO> GetEditableTransactionsByInvoice_DEPRECATED(IEnumerable<int> invoiceIds)
        {
            // Only payments whose hold criteria is Active or Posted are kept; any other hold state
            // is left out of the result.
            var payments = _context.GetRepository<BillingPayment>().GetAll(false)
                .Where(t => t.ParentTransactionId != null
                            && invoiceIds.Contains(t.ParentTransactionId.Value)
                            && (t.HoldCriteria == BillingHoldCriteria.Active || t.HoldCriteria == BillingHoldCriteria.Posted));

            // ToArray runs the query once, so the filtering and loops below work on the loaded
            // rows and do not query again.
            var queryCharges = payments
                .Select(t => new
                {
                    t.Id,
                    t.InsurancePaymentIdentifier,
                    InvoiceId = t.ParentTransactionId.Value,
                    t.PaymentMethod,
                    t.PaymentId,
                    t.TransactionType
                }).ToArray();

            // A payment with a PaymentId is never emitted on its own; it only adds its Id to the
            // charges of the payment it points to, and only when that payment is also in this set.
            var queryChargesChilds = queryCharges
                                    .Where(t => t.PaymentId != null)
                                    .Select(t => new
                                    {
                                        t.Id,
                                        t.PaymentId
                                    }).ToArray();

            var transactions = new List<PaymentInsuranceDTO>();
            // Yields one row per order of each active invoice. If a payment's invoice has no row
            // here, because it is not active or has no orders, the First call in the loop throws
            // InvalidOperationException.
            var invoices = _context.GetRepository<BillingInvoiceInsurance>().GetActives()
                           .Where(x => invoiceIds.Contains(x.Id))
                           .SelectMany(t => t.Orders, (x, o) => new
                           {
                               x.Id,
                               x.ParentTransactionId,
                               FirstName = o.PatientFirstName,
                               LastName = o.PatientLastName,
                               Billtype = x.BillType.Name,
                               Payer = x.Payer != null ? x.Payer.Name : string.Empty,
                               o.Patient.BirthDate,
                               Client = o.PatientClient.Name,
                               InvoiceCode = x.Code,
                               InvoiceDate = x.Date,
                               InvoiceId = x.Id,
                               Billed = x.Amount,
                               OrderCode = o.CodeValue,
                               OrderId = o.Id,
                               PatientId = o.PatientId,
                               BillTypeId = x.BillType.Id,
                               PayerId = x.PayerId
                           }).ToList();

            // Deferred projection over the array, so each Contains call in the filter below scans
            // all child rows.
            var childIds = queryChargesChilds.Select(t => t.Id);
            foreach (var transaction in queryCharges.Where(t => !childIds.Contains(t.Id)))
            {
                // Takes the first invoice row that matches the payment's invoice. Rows are one per
                // order, so an invoice with several orders uses the details of its first order.
                var invoice = invoices.First(x => x.Id == transaction.InvoiceId);

                // CheckNumber is read with ?., so a null payment method result gives a null check
                // number.
                var paymentInfo = GetPaymentMethodDTO(transaction.PaymentMethod);
                // Id is set to the invoice id, not the payment id; the payment's own id reaches
                // only the list passed to GetEditableCharges.
                var transactionToLoad = new PaymentInsuranceDTO()
                {
                    Id = invoice.Id,
                    ParentTransactionId = invoice.ParentTransactionId,
                    FirstName = invoice.FirstName,
                    LastName = invoice.LastName,
                    Billtype = invoice.Billtype,
                    Payer = invoice.Payer,
                    BirthDate = invoice.BirthDate,
                    Client = invoice.Client,
                    InvoiceCode = invoice.InvoiceCode,
                    InvoiceDate = invoice.InvoiceDate,
                    InvoiceId = invoice.InvoiceId,
                    Billed = invoice.Billed,
                    OrderCode = invoice.OrderCode,
                    OrderId = invoice.OrderId,
                    PatientId = invoice.PatientId,
                    BillTypeId = invoice.BillTypeId,
                    PayerId = invoice.PayerId,
                    PaymentInfo = paymentInfo,
                    ChekNumber = paymentInfo?.CheckNumber,
                    PaymentIdentifier = transaction.InsurancePaymentIdentifier
                };
                
                // The payment's own id comes first, then its children. For example, payment 10
                // with children 11 and 12 (PaymentId 10) gives [10, 11, 12].
                var idsChargeParent = new List<int> { transaction.Id };
                idsChargeParent.AddRange(queryChargesChilds.Where(t => t.PaymentId == transaction.Id).Select(t => t.Id).ToList());

                transactionToLoad.Charges = GetEditableCharges(invoice.Id, idsChargeParent);

                transactions.Add(transactionToLoad);
            }
            
            // Holds one DTO per top-level payment, in the order the payments were loaded.
            return transactions;
        }
    }
}
