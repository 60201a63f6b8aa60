/*
 * Applies a batch of edited insurance payment rows to billing records. For each invoice row that
 * has charges, it either updates the charges' existing source payment or zeroes the row's own
 * payment and builds a breakdown for it. It then updates the source adjustment or creates a new
 * one tied to that payment, and copies the row's hold flag onto the invoice. Invoices, payments
 * and adjustments are loaded up front by id batches, changed in memory and saved with one bulk
 * commit. Invoice status, charge status, exported totals and transaction codes are recalculated
 * only after that commit.
 */
#region

using System;
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Shared.Enums.Transactions;

#endregion

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// Reads every row once up front, so the loop does no per-row queries; only inserts and the
        /// helper calls touch the context inside it.
        /// </summary>
        public void UpdatePaymentsAllChanges(IEnumerable<PaymentInsuranceDTO> invoices, int? currentUserId)
        {
            var transactions = new List<BillingTransaction>();
            // Materialized because the row list is enumerated many times below and again by the
            // post-commit helpers.
            var listInvoices = invoices.ToList();

            var allInvoicesIds = listInvoices.Select(x => x.InvoiceId);
            // Invoices are loaded only so their hold criteria can be set at the end of each row;
            // that lookup uses First and throws if a row's invoice id was not returned.
            var invoicesDB = allInvoicesIds.Split()
                .SelectMany(chunkIds => _context.GetRepository<BillingTransaction>().GetById(chunkIds, false, 1000))
                .ToList();
            // Both loop branches look up payments here, so this holds the row's own payment ids
            // plus every charge's source payment id; each charge must carry a non-null
            // EditableSourcePayment.
            var allPaymentsInvoicesIds = listInvoices.Select(p => p.PaymentId)
                .Union(listInvoices.SelectMany(p => p.Charges).Select(c => c.EditableSourcePayment).Select(p => p.Id))
                .Distinct()
                .ToList();
            var paymentsDb = allPaymentsInvoicesIds.Split().SelectMany(chunkIds =>
                _context.GetRepository<BillingPayment>().GetAll().Where(p => chunkIds.Contains(p.Id))).ToList();
            var adjustmentPaymentsIdsDB = listInvoices.SelectMany(p => p.Charges)
                .Select(c => c.EditableSourceAdjusment).Select(p => p.Id).Distinct().ToList();
            var allAdjustmentPaymentsDb = adjustmentPaymentsIdsDB.Split().SelectMany(chunkIds =>
                _context.GetRepository<BillingPayment>().GetAll().Where(p => chunkIds.Contains(p.Id)))
                .ToList();
            // One server timestamp is shared by every Date set in this batch, while CreatedDate
            // takes the local clock.
            var utcServerTime = _context.GetUTCServerTime();

            foreach (var dto in listInvoices)
            {
                // Rows with no charges are skipped completely, including their invoice hold flag.
                if (dto.Charges.Any())
                {
                    BillingPayment payment = null;
                    var charges = dto.Charges.ToList();
                    // The first charge with a positive source payment id decides; charges with ids
                    // 0, 0 and 57 give 57, and all zeros give null.
                    var paymentId = charges.Select(t => t.EditableSourcePayment).FirstOrDefault(t => t.Id > 0)?.Id;
                    if (paymentId.HasValue)
                    {
                        payment = paymentsDb.FirstOrDefault(p => p.Id == paymentId.Value);
                        if (payment != null)
                        {
                            // An existing source payment takes the row's SourcePaymentAmount, and
                            // its charges are then updated against that payment id.
                            payment.Amount = dto.SourcePaymentAmount;
                            payment.HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.None;
                            payment.Date = utcServerTime;
                            payment.CreatedDate = DateTime.Now;
                            transactions.Add(payment);
                            UpdatePaymentCharges(charges, paymentId.Value);
                        }
                    }
                    else
                    {
                        // With no existing source payment, the row's own payment is reset to zero
                        // and a fresh breakdown is built from the charges.
                        payment = paymentsDb.FirstOrDefault(p => p.Id == dto.PaymentId);
                        if (payment != null)
                        {
                            payment.Amount = 0;
                            payment.HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.None;
                            payment.Date = utcServerTime;
                            payment.CreatedDate = DateTime.Now;
                            transactions.Add(payment);
                            CreatePaymentBreakdown(charges, payment);
                        }
                    }

                    // First throws unless at least one charge's source adjustment has an Amount
                    // above zero.
                    if (dto.SourceAdjustmentAmount > 0)
                    {
                        var adjustmentId = charges.Select(t => t.EditableSourceAdjusment).First(t => t.Amount > 0).Id;
                        var adjustment =
                            allAdjustmentPaymentsDb.FirstOrDefault(p => p.Id == adjustmentId);
                        if (adjustment != null)
                        {
                            if (payment != null)
                            {
                                adjustment.Payment = payment;
                            }
                            else
                            {
                                // No payment was resolved for this row, so the adjustment is
                                // detached from any payment.
                                adjustment.PaymentId = null;
                            }

                            adjustment.Amount = dto.SourceAdjustmentAmount;
                            adjustment.HoldCriteria =
                                dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.None;
                            adjustment.Date = utcServerTime;
                            adjustment.CreatedDate = DateTime.Now;
                            transactions.Add(adjustment);
                            UpdateAdjusmentCharges(charges, adjustmentId);
                        }
                    }
                    else if (dto.Adjustment > 0 && dto.SourceAdjustmentAmount == 0)
                    {
                        // A new adjustment is made only for a manual amount with no source
                        // adjustment. It hangs off the invoice, may have a null Payment, and is
                        // not added to transactions, so its code is not recalculated below.
                        var adjustment = new BillingPayment
                        {
                            Active = true,
                            Amount = dto.Adjustment,
                            Date = utcServerTime,
                            TransactionBillTypeId = dto.BillTypeId,
                            TransactionPayerId = dto.PayerId,
                            TransactionType = BillingTransactionType.Adjustment,
                            ParentTransactionId = dto.InvoiceId,
                            Payment = payment,
                            HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.None
                        };
                        _context.Insert(adjustment);
                        CreateChargesAdjusmentByInvoices(charges, adjustment);
                    }

                    // Runs for every row with charges, whichever payment and adjustment branches
                    // were taken.
                    invoicesDB.First(x => x.Id == dto.InvoiceId).HoldCriteria =
                        dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.None;
                }
            }

            // Saves all changes before the status and total helpers run.
            _context.BulkCommit();
            ChangeInvoiceStatus(listInvoices.SelectMany(t => t.Charges).ToList(), listInvoices);
            UpdatePaymentChargesStatus(listInvoices);
            UpdateExportedChargesPatientRespTotalAmounts(listInvoices);
            // Codes are recalculated from stored procedures by id, one call per updated payment or
            // adjustment.
            foreach (var t in transactions)
            {
                _daoTransaction.CalculateCodeFromSp(t.Id, t.TransactionType);
            }
        }

        /// <summary>
        /// Writes one order comment for each overpayment that has an adjustment id, and names the
        /// payment by its transaction code.
        /// </summary>
        private void AddAdjusmentInternalComments(List<OverPaymentDTO> overPayments, int? currentUserId)
        {
            var onlyAdjusmentOverPayments = overPayments.Where(p => p.AdjusmentId.HasValue).ToList();
            if (!onlyAdjusmentOverPayments.Any())
            {
                //only process comments if some over payment is detected
                return;
            }

            // The dictionary lookup in the comment text throws if any of these payment ids is not
            // found.
            var paymentIds = onlyAdjusmentOverPayments.Select(p => p.PaymentId).ToList();
            var paymentsDb = _context.GetRepository<BillingTransaction>().GetAll(true)
                .Where(p => paymentIds.Contains(p.Id)).ToDictionary(p => p.Id, p => p.Code);
            foreach (var overPaymentDto in onlyAdjusmentOverPayments)
            {
                // Each comment records the attempted payment and adjustment amounts for the order
                // at the overpayment's date.
                var r = new OrderInternalComment
                {
                    OrderId = overPaymentDto.OrderId,
                    Date = overPaymentDto.Date,
                    EmployeeId = currentUserId,
                    Origin = LocationType.Patient,
                    Text =
                        $"For {paymentsDb[overPaymentDto.PaymentId]}, the payment amount was {overPaymentDto.PaymentAmount} and adjustment amount {overPaymentDto.AdjustmentAmount}. However, since this exceeded the invoice balance, the full payment/adjustment amount could\u00A0not\u00A0be\u00A0applied.",
                    Active = true
                };
                _context.Insert(r);
            }

            // These comments are saved in their own bulk commit, apart from any payment changes.
            _context.BulkCommit();
        }
    }
}
