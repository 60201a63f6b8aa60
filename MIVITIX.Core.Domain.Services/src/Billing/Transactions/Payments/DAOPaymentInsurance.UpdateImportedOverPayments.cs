/*
 * Applies imported insurance overpayment edits to invoices. For each invoice that has charges, it
 * either rewrites an existing source payment or creates a new payment with its method and
 * breakdown, then caps and relinks a source adjustment. Source payments and adjustments are
 * preloaded in chunks and changed in memory, and one BulkCommit saves all of them. Only after that
 * commit do the invoice status, charge status and patient responsibility updates run, followed by
 * code recalculation for the changed transactions and internal comments built from the overpayment
 * records collected per invoice.
 */
using AutoMapper;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Invoices;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        public void UpdateImportedOverPayments(IEnumerable<PaymentInsuranceDTO> invoices, int? currentUserId)
        {
            List<BillingTransaction> updatedTransactions = new List<BillingTransaction>();
            List<OverPaymentDTO> overpayments = new List<OverPaymentDTO>();
            List<PaymentInsuranceDTO> invoicesData = invoices.ToList();

            // Gathers the distinct source payment ids across every charge of every invoice,
            // including any zero ids, so the payments can be loaded in bulk instead of per
            // invoice.
            List<int> paymentIds = invoicesData.SelectMany(p => p.Charges).Select(c => c.EditableSourcePayment).Select(p => p.Id).Distinct().ToList();
            List<int> adjustmentIds = invoicesData.SelectMany(p => p.Charges).Select(c => c.EditableSourceAdjusment).Select(p => p.Id).Distinct().ToList();

            // Splits the ids into chunks of 1000, so each query's Contains list stays bounded,
            // then merges the results into one in-memory list.
            List<BillingPayment> payments = paymentIds.Split(chunkSize: 1000).SelectMany(chunkIds => _context.GetRepository<BillingPayment>().GetAll().Where(p => chunkIds.Contains(p.Id))).ToList();

            List<BillingPayment> adjusments = adjustmentIds.Split(chunkSize: 1000).SelectMany(chunkIds => _context.GetRepository<BillingPayment>().GetAll().Where(p => chunkIds.Contains(p.Id))).ToList();


            // One server UTC time is shared by every payment and adjustment touched in this run.
            // CreatedDate uses local DateTime.Now instead.
            DateTime currentTime = _context.GetUTCServerTime();
            foreach (PaymentInsuranceDTO invoice in invoicesData)
            {
                // Invoices without charges are skipped entirely, so they get no overpayment record
                // and no hold change.
                if (invoice.Charges.Any())
                {
                    BillingInvoice invoiceEntity = _context.GetRepository<BillingInvoice>().GetById(invoice.InvoiceId);
                    BillingPayment sourcePayment = null;

                    List<PaymentInsuranceChargesDTO> charges = invoice.Charges.ToList();

                    decimal sourcePaymentAmount = 0;
                    OverPaymentDTO newOverPayment = new OverPaymentDTO();

                    // Takes the first charge whose source payment has a positive id. A null result
                    // sends control to the new-payment branch.
                    int? paymentId = charges.Select(t => t.EditableSourcePayment).FirstOrDefault(t => t.Id > 0)?.Id;

                    if (paymentId is not null)
                    {
                        sourcePayment = payments.FirstOrDefault(p => p.Id == paymentId.Value);
                        if (sourcePayment is not null)
                        {
                            sourcePaymentAmount = invoice.SourcePaymentAmount;
                            newOverPayment.OrderId = invoice.OrderId;
                            newOverPayment.PaymentId = paymentId.Value;
                            newOverPayment.PaymentAmount = sourcePaymentAmount;
                            newOverPayment.Date = DateTime.Now;
                            // Caps the stored payment at the invoice balance while the overpayment
                            // record keeps the imported amount. For example, 150 against a balance
                            // of 100 stores 100 and records 150.
                            if (invoice.SourcePaymentAmount > invoiceEntity.Balance)
                            {
                                sourcePaymentAmount = invoiceEntity.Balance;
                            }


                            sourcePayment.Amount = sourcePaymentAmount;
                            sourcePayment.HoldCriteria = invoice.OnHold ? BillingHoldCriteria.PaymentOverpayment : BillingHoldCriteria.None;
                            sourcePayment.Date = currentTime;
                            sourcePayment.CreatedDate = DateTime.Now;
                            updatedTransactions.Add(sourcePayment);
                            UpdateOverPaymentCharges(charges, sourcePaymentAmount, paymentId.Value, invoice.InvoiceId);
                        }
                    }
                    //creation of payment breakdown for new  payments
                    else if (invoice.Payment > 0 && invoice.SourcePaymentAmount == 0 || invoice.PatientResponsibilityEdit > 0)
                    {
                        var methodEntity = GetEntityPaymentMethod(invoice.PaymentInfo);

                        // The method entity is inserted before the payment that references it.
                        _context.Insert(methodEntity);
                        sourcePayment = new BillingPayment
                        {
                            Active = true,
                            Amount = invoice.Payment,
                            PaymentMethod = methodEntity,
                            Date = currentTime,
                            ParentTransactionId = invoice.InvoiceId,
                            TransactionBillTypeId = invoice.BillTypeId,
                            TransactionPayerId = invoice.PayerId,
                            TransactionType = BillingTransactionType.Payment,
                            HoldCriteria = invoice.OnHold ? BillingHoldCriteria.PaymentOverpayment : BillingHoldCriteria.None
                        };
                        _context.Insert(sourcePayment);

                        CreatePaymentBreakdown(charges, sourcePayment);
                    }

                    if (invoice.SourceAdjustmentAmount > 0)
                    {
                        // First throws if no charge has an adjustment amount above zero.
                        int adjustmentId = charges.Select(t => t.EditableSourceAdjusment).First(t => t.Amount > 0).Id;
                        BillingPayment sourceAdjusment = adjusments.FirstOrDefault(p => p.Id == adjustmentId);
                        if (sourceAdjusment is not null)
                        {
                            // Links the adjustment to this invoice's payment, whether existing or
                            // newly created. Without one, the adjustment is detached.
                            if (sourcePayment is not null)
                            {
                                sourceAdjusment.Payment = sourcePayment;
                            }
                            else
                            {
                                sourceAdjusment.PaymentId = null;
                            }
                            decimal sourceAdjusmentAmount = invoice.SourceAdjustmentAmount;
                            // The adjustment may use only the balance left after the payment. For
                            // example, with a balance of 100 and a payment of 70, an adjustment of
                            // 50 becomes 30, and the record keeps id and 50. The adjustment is
                            // recorded only when it is capped.
                            if (invoice.SourceAdjustmentAmount > invoiceEntity.Balance - sourcePaymentAmount)
                            {
                                sourceAdjusmentAmount = invoiceEntity.Balance - sourcePaymentAmount;
                                newOverPayment.AdjusmentId = adjustmentId;
                                newOverPayment.AdjustmentAmount = invoice.SourceAdjustmentAmount;
                            }

                            sourceAdjusment.Amount = sourceAdjusmentAmount;
                            sourceAdjusment.HoldCriteria = invoice.OnHold ? BillingHoldCriteria.PaymentOverpayment : BillingHoldCriteria.None;
                            sourceAdjusment.Date = currentTime;
                            sourceAdjusment.CreatedDate = DateTime.Now;
                            updatedTransactions.Add(sourceAdjusment);
                            UpdateOverAdjusmentCharges(charges, sourceAdjusmentAmount, adjustmentId, invoice.InvoiceId);

                        }

                    }
                    // A record is added for every invoice with charges, even when no payment or
                    // adjustment filled it in.
                    overpayments.Add(newOverPayment);
                    invoiceEntity.HoldCriteria = invoice.OnHold ? BillingHoldCriteria.PaymentOverpayment : BillingHoldCriteria.None;
                }
            }
            // Persists all inserts and in-memory changes from the loop before the status steps
            // below run.
            _context.BulkCommit(true);

            // Passes the charges of all invoices in one flattened list together with the invoice
            // data.
            ChangeInvoiceStatus(invoicesData.SelectMany(p => p.Charges).ToList(), invoicesData);

            UpdatePaymentChargesStatus(invoicesData);
            UpdateExportedChargesPatientRespTotalAmounts(invoicesData);

            // Recalculates codes only for the existing payments and adjustments that were changed.
            // Payments created in this run were never added to this list.
            foreach (BillingTransaction transaction in updatedTransactions)
            {
                _daoTransaction.CalculateCodeFromSp(transaction.Id, transaction.TransactionType);
            }
            // Uses the collected overpayment records and the current user id.
            AddAdjusmentInternalComments(overpayments, currentUserId);

        }
    }
}
