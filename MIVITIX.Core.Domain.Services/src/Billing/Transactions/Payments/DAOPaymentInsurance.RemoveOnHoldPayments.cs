/*
 * Releases held insurance payments for a batch of invoices. It loads the invoice transactions and
 * the OnHold payment and adjustment records that the charges point to, in chunks of 1000 ids. It
 * marks them Ready and stamps them with the server UTC time. It also inserts new Ready parent
 * payment and adjustment records where an invoice has an amount but no source amount. Changes are
 * saved with one BulkCommit, and then ChangeInvoiceStatus and UpdatePaymentChargesStatus run on
 * the same DTO list.
 */
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance 
        : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        #region Crud Methods

        /// <summary>
        /// Remove OnHold of Payment.
        /// </summary>
        public void RemoveOnHoldPayments(IEnumerable<PaymentInsuranceDTO> invoices)
        {
            // Materialized once so the input is enumerated a single time across the several passes
            // below.
            var invoicesList = invoices.ToList();

            // Ids are queried in chunks of 1000 to bound each lookup; for example, 2500 invoices
            // give three lookups of 1000, 1000 and 500 ids.
            var listOfDbInvoices = invoicesList.Select(x => x.InvoiceId).Split(1000).SelectMany(chunkIds => 
                _context.GetRepository<BillingTransaction>().GetById(chunkIds, false, 1000)).ToList();
            

            // Distinct here works on the DTO objects; their ids are de-duplicated again before the
            // lookup.
            var listOfPaymentsDto = invoicesList.SelectMany(p => p.Charges).Select(c => c.EditableSourcePayment).Distinct().ToList();

            var listOfAdjustmentsDto = invoicesList.SelectMany(p => p.Charges).Select(c => c.EditableSourceAdjusment).Distinct().ToList();

            // Only records still OnHold are loaded, so the ready loops touch nothing else;
            // adjustment ids on the next query use the same BillingPayment repository.
            var listOfDbPayments = listOfPaymentsDto.Select(p => p.Id).Distinct().ToList().Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingPayment>()
                .GetAll(false).Where(p => p.HoldCriteria == BillingHoldCriteria.OnHold && chunkIds.Contains(p.Id))).ToList();

            var listOfDbAdjustments = listOfAdjustmentsDto.Select(p => p.Id).Distinct().ToList().Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingPayment>()
                .GetAll(false).Where(p => p.HoldCriteria == BillingHoldCriteria.OnHold && chunkIds.Contains(p.Id))).ToList();

            // One timestamp is shared by every released record and every new parent, so they carry
            // the same Date.
            var date = _context.GetUTCServerTime();

            foreach (var item in listOfDbPayments)
            {
                item.HoldCriteria = BillingHoldCriteria.Ready;
                item.Date = date;
                item.CreatedDate = DateTime.Now;
            }

            foreach (var item in listOfDbAdjustments)
            {
                item.HoldCriteria = BillingHoldCriteria.Ready;
                item.Date = date;
                item.CreatedDate = DateTime.Now;
            }

            foreach (var invoice in invoicesList)
            {

                // Invoices without charges are skipped entirely, so their hold criteria stays as
                // it was.
                if (invoice.Charges.Any())
                {
                    BillingPayment paymentParent = null;

                    var charges = invoice.Charges.ToList();

                    // A parent payment is created only for a positive payment with a zero source
                    // amount; for example, Payment 50 with SourcePaymentAmount 0 gives a new
                    // parent of 50.
                    if (invoice.Payment > 0 && invoice.SourcePaymentAmount == 0)
                    {
                        var entityPaymentMethod = GetEntityPaymentMethod(invoice.PaymentInfo);
                        // The payment method is inserted before the parent payment that references
                        // it.
                        _context.Insert(entityPaymentMethod);

                        paymentParent = new BillingPayment
                        {
                            Active = true,
                            Amount = invoice.Payment,
                            PaymentMethod = entityPaymentMethod,
                            Date = date,
                            ParentTransactionId = invoice.InvoiceId,
                            TransactionBillTypeId = invoice.BillTypeId,
                            TransactionPayerId = invoice.PayerId,
                            TransactionType = BillingTransactionType.Payment,
                            HoldCriteria = BillingHoldCriteria.Ready
                        };

                        _context.Insert(paymentParent);
                        // Updates Payment Breakdown
                        CreatePaymentBreakdown(charges, paymentParent);
                    }

                    if (invoice.Adjustment > 0 && invoice.SourceAdjustmentAmount == 0)
                    {
                        // Payment links to paymentParent, which is null when no payment was
                        // created for this invoice.
                        var adjustmentParent = new BillingPayment
                        {
                            Active = true,
                            Amount = invoice.Adjustment,
                            Date = date,
                            TransactionBillTypeId = invoice.BillTypeId,
                            TransactionPayerId = invoice.PayerId,
                            TransactionType = BillingTransactionType.ChargeAdjustment,
                            ParentTransactionId = invoice.InvoiceId,
                            Payment = paymentParent,
                            HoldCriteria = BillingHoldCriteria.Ready
                        };

                        _context.Insert(adjustmentParent);

                        CreateChargesAdjusmentByInvoices(charges, adjustmentParent);
                    }

                    // First throws if the lookup above did not return this invoice id.
                    var invoiceToUpdateHold = listOfDbInvoices.First(x => x.Id == invoice.InvoiceId);
                    invoiceToUpdateHold.HoldCriteria = BillingHoldCriteria.Ready;
                }
            }

            // Inserts and hold changes are saved before the status updates that follow.
            _context.BulkCommit(true);

            ChangeInvoiceStatus(invoicesList.SelectMany(t => t.Charges).ToList(), invoicesList);

            UpdatePaymentChargesStatus(invoicesList);
        }

        #endregion
    }
}
