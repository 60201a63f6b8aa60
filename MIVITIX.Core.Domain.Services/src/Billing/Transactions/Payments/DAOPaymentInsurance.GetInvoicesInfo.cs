/*
 * Builds payment-entry rows for insurance invoices, one PaymentInsuranceDTO per pair of an active
 * invoice and one of its orders, querying the ids in batches of 1000. After all batches, both
 * methods call GetMultipleCharges once with the full id list and give each row the charges
 * matching its invoice and order. GetBasicInvoicesInfo also reads the payments whose parent
 * transaction is one of the invoices and joins their distinct insurance payment identifiers onto
 * each row.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Invoices;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using Z.EntityFramework.Extensions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// Rows come from flattening each invoice's Orders, so an invoice with three orders gives
        /// three rows with the same Id and InvoiceId. An invoice with no orders, or an id not found
        /// among active invoices, gives no row at all.
        /// </summary>
        public IList<PaymentInsuranceDTO> GetInvoicesInfo(IList<int> invoiceIds)
        {
            // Collects the rows from every batch, in batch order.
            var paymentsInvoice = new List<PaymentInsuranceDTO>();
            var chunks = invoiceIds.Split(1000); // Split para no superar el máximo de parámetros la consulta.

            foreach (var invoiceIdsChunk in chunks)
            {
                var paymentInvoiceChunk =
                    _context.GetRepository<BillingInvoiceInsurance>().GetActives()
                            .Where(x => invoiceIdsChunk.Contains(x.Id))
                            .SelectMany(t => t.Orders, (invoiceInsurance, order) => new PaymentInsuranceDTO
                            {
                                Id = invoiceInsurance.Id,
                                ParentTransactionId = invoiceInsurance.ParentTransactionId,
                                FirstName = order.PatientFirstName,
                                LastName = order.PatientLastName,
                                Billtype = invoiceInsurance.BillType.Name,
                                Payer = invoiceInsurance.Payer != null ? invoiceInsurance.Payer.Name : string.Empty,
                                BirthDate = order.Patient.BirthDate,
                                Client = order.PatientClient.Name,
                                InvoiceCode = invoiceInsurance.Code,
                                InvoiceDate = invoiceInsurance.Date,
                                InvoiceId = invoiceInsurance.Id,
                                Billed = invoiceInsurance.Amount,
                                OrderCode = order.CodeValue,
                                OrderId = order.Id,
                                PatientId = order.PatientId,
                                BillTypeId = invoiceInsurance.BillTypeId,
                                PayerId = invoiceInsurance.PayerId
                            }).ToList();

                paymentsInvoice.AddRange(paymentInvoiceChunk);
            }
            

            // Charges are fetched after all batches and materialized, so the matching below runs
            // in memory.
            var charges = GetMultipleCharges(invoiceIds).ToList();

            foreach (var invoice in paymentsInvoice)
            {
                // Matching on both invoice and order keeps one order's charges off the sibling
                // rows of the same invoice. Each row scans the whole charge list.
                invoice.Charges = charges.Where(x => x.InvoiceId == invoice.Id && x.OrderId == invoice.OrderId).ToList();
            }

            return paymentsInvoice;
        }

        private IList<PaymentInsuranceDTO> GetBasicInvoicesInfo(IList<int> invoiceIds)
        {
            var paymentsInvoice = new List<PaymentInsuranceDTO>();
            var chunks = invoiceIds.Split(1000); // Split para no superar el máximo de parámetros la consulta.

            foreach (var invoiceIdsChunk in chunks)
            {
                // Only payments with a ParentTransactionId are read, projected to the id, the
                // identifier and that parent id as InvoiceId. They are loaded per batch, so a row
                // is only matched against payments of its own batch's invoices.
                var payments =
                    _context.GetRepository<BillingPayment>().GetAll(false).Where(t =>
                                t.ParentTransactionId != null &&
                                invoiceIdsChunk.Contains(t.ParentTransactionId.Value))
                            .Select(t => new { t.Id, t.InsurancePaymentIdentifier, InvoiceId = t.ParentTransactionId.Value })
                            .ToList();

                var paymentInvoiceChunk =
                    _context.GetRepository<BillingInvoiceInsurance>().GetActives()
                            .Where(x => invoiceIdsChunk.Contains(x.Id))
                            .SelectMany(t => t.Orders, (invoiceInsurance, order) => new PaymentInsuranceDTO
                            {
                                Id = invoiceInsurance.Id,
                                ParentTransactionId = invoiceInsurance.ParentTransactionId,
                                FirstName = order.PatientFirstName,
                                LastName = order.PatientLastName,
                                Billtype = invoiceInsurance.BillType.Name,
                                Payer = invoiceInsurance.Payer != null ? invoiceInsurance.Payer.Name : string.Empty,
                                BirthDate = order.Patient.BirthDate,
                                Client = order.PatientClient.Name,
                                InvoiceCode = invoiceInsurance.Code,
                                InvoiceDate = invoiceInsurance.Date,
                                InvoiceId = invoiceInsurance.Id,
                                Billed = invoiceInsurance.Amount,
                                OrderCode = order.CodeValue,
                                OrderId = order.Id,
                                PatientId = order.PatientId,
                                BillTypeId = invoiceInsurance.BillTypeId,
                                PayerId = invoiceInsurance.PayerId
                            }).ToList();

                foreach (var invoice in paymentInvoiceChunk)
                {
                    // Null identifiers are dropped and duplicates removed. The query is deferred
                    // and runs again for Any and for Aggregate.
                    var pis = payments.Where(t => t.InvoiceId == invoice.Id &&
                                            t.InsurancePaymentIdentifier != null).Select(t => t.InsurancePaymentIdentifier).Distinct();

                    // Any guards Aggregate, which throws on an empty sequence. The first
                    // identifier seeds the result and later empty ones are skipped: {"A", "", "B"}
                    // gives "A; B", while {"", "B"} gives "; B".
                    var piAggregated = (pis.Any() ? pis.Aggregate((joined, next) => joined + (String.IsNullOrEmpty(next) ? string.Empty : ("; " + next))) : string.Empty);

                    invoice.PaymentIdentifier = piAggregated;
                    // Both identifier fields start with the same joined text.
                    invoice.ImportedPaymentIdentifier = piAggregated;
                }

                paymentsInvoice.AddRange(paymentInvoiceChunk);
            }

            // Same charge step as in GetInvoicesInfo, run once for all ids after the batches.
            var charges = GetMultipleCharges(invoiceIds).ToList();

            foreach (var invoice in paymentsInvoice)
            {
                // Each row gets only the charges with its own invoice id and order id.
                invoice.Charges = charges.Where(x => x.InvoiceId == invoice.Id && x.OrderId == invoice.OrderId).ToList();
            }

            return paymentsInvoice;
        }
    }
}
