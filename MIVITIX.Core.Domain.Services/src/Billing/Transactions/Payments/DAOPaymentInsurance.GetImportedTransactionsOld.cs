/*
 * Builds the list of held insurance payments on the given invoices, each paired with its invoice,
 * patient and order details and its imported charges. Payments held under one of two hold criteria
 * are loaded once. They are split into top-level payments and children that point at another
 * payment through PaymentId, and each invoice gets a list of the payment ids that belong to it.
 * Those lists go with the invoice ids to GetImportedCharges. A second pass over the top-level
 * payments then builds one DTO per payment and attaches the charges whose InvoiceId matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AutoMapper.QueryableExtensions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Clients;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Billing;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        
        #region Public Functional Methods
        public IEnumerable<PaymentInsuranceDTO> GetImportedTransactionsOld(IEnumerable<int> invoiceIds)
        {
            // The query is deferred and runs once at the ToList below. Payments with no parent
            // transaction are excluded.
            var paymentsHolded =
                _context.GetRepository<BillingPayment>().GetAll()
                    .Where(
                        t =>
                            t.ParentTransactionId != null && invoiceIds.Contains(t.ParentTransactionId.Value) &&
                            (t.HoldCriteria == BillingHoldCriteria.NoMatchedPaymentsNotApplied ||
                             t.HoldCriteria == BillingHoldCriteria.PartialCharges));

            var transactions = paymentsHolded.Select(
                    t => new
                    {
                        t.Id,
                        t.InsurancePaymentIdentifier,
                        InvoiceId = t.ParentTransactionId.Value,
                        t.PaymentMethod,
                        t.PaymentId,
                        t.TransactionType
                    })
                .ToList();

            // A payment with PaymentId set is treated as a child of the payment with that id.
            var transactionChildren = transactions
                .Where(t => t.PaymentId.HasValue)
                .Select(t => new { t.Id, t.PaymentId })
                .ToArray();

            var invoices = new List<PaymentInsuranceDTO>();

            // Only active invoices are joined, and an invoice with no orders gives no row, so its
            // payments are skipped later.
            var dataImported = from i in _context.GetRepository<BillingInvoiceInsurance>().GetActives()
                       .Where(x => invoiceIds.Contains(x.Id))
                               from o in i.Orders
                               select new
                               {
                                   // Id and InvoiceId both hold the invoice id. Payer falls back
                                   // to an empty string when the invoice has no payer.
                                   i.Id,
                                   i.ParentTransactionId,
                                   FirstName = o.PatientFirstName,
                                   LastName = o.PatientLastName,
                                   Billtype = i.BillType.Name,
                                   Payer = i.Payer != null ? i.Payer.Name : string.Empty,
                                   o.Patient.BirthDate,
                                   Client = o.PatientClient.Name,
                                   InvoiceCode = i.Code,
                                   InvoiceDate = i.Date,
                                   InvoiceId = i.Id,
                                   Billed = i.Amount,
                                   OrderCode = o.CodeValue,
                                   OrderId = o.Id,
                                   PatientId = o.PatientId,
                                   BillTypeId = i.BillType.Id,
                                   PayerId = i.PayerId
                               };

            var chargesImported = dataImported.ToList();

            // Every payment with PaymentId set is in transactionChildren, so this keeps exactly
            // the held payments without PaymentId. A child whose parent is not among these held
            // payments ends up in no group.
            var paymentsImported = transactions
                .Where(
                t =>
                    !transactionChildren.Select(tc => tc.Id).Contains(t.Id)
                    )
                .ToList();

            var dic = new Dictionary<int, IEnumerable<int>>();

            foreach (var transaction in paymentsImported)
            {
                // The query yields one row per order, so the first row for the invoice id is taken.
                // An invoice with no active row is skipped.
                var invoice =
                    chargesImported.FirstOrDefault(
                        t => t.Id == transaction.InvoiceId);
                if (invoice == null)
                    continue;

                // The top-level id comes first, followed by its children. For example, payment 10
                // with children 11 and 12 gives [10, 11, 12].
                var child = new List<int> { transaction.Id };
                child.AddRange(
                    transactionChildren.Where(t => t.PaymentId == transaction.Id)
                        .Select(t => t.Id)
                        .ToList());
                // Keyed by invoice id. A second top-level held payment on the same invoice adds
                // its ids to the existing entry.
                if (dic.ContainsKey(invoice.Id))
                    dic[invoice.Id] = dic[invoice.Id].Concat(child).ToList();
                else
                    dic.Add(invoice.Id, child);

            }

            // The invoice ids repeat once per order row when passed here, and dic only has entries
            // for invoices that have at least one top-level held payment.
            var charges = GetImportedCharges(chargesImported.Select(i => i.Id), dic);

            // One DTO is built per top-level payment, so an invoice with two held payments appears
            // twice, and both entries carry the same charge list.
            foreach (var transaction in paymentsImported)
            {
                // Order and patient fields come from the first order row for the invoice, as in
                // the loop above.
                var invoice = chargesImported.FirstOrDefault(i => i.Id == transaction.InvoiceId);
                if (invoice == null)
                    continue;
                // The result may be null, in which case the check number is null too.
                var ptm = GetPaymentMethodDTO(transaction.PaymentMethod);
                var invoices2 = new PaymentInsuranceDTO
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
                    PaymentInfo = ptm,
                    ChekNumber = ptm?.CheckNumber,
                    PaymentIdentifier = transaction.InsurancePaymentIdentifier
                };

                // Charges belong to an invoice when InvoiceId equals the invoice id.
                var invoicesCharges = charges.Where(c => c.InvoiceId == invoice.Id).ToList();
                invoices2.Charges = invoicesCharges;
                invoices.Add(invoices2);
            }

            // The list is empty when no top-level held payment matches an active invoice that has
            // orders.
            return invoices;
        }

        #endregion

    }
}
