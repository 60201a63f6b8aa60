/*
 * Applies edited insurance payment and adjustment amounts from invoice DTOs to billing
 * transactions. Existing payments and adjustments, both stored as BillingPayment rows, are loaded
 * in chunks, updated, and have their charge breakdowns rebuilt, while an id of zero creates a new
 * row. At most one payment method is inserted per call and shared by every payment that takes one.
 * All changes persist in one bulk commit. Only after that are invoice status, charge status and
 * exported patient-responsibility totals refreshed, and then each updated existing record has its
 * code recalculated.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Linq.Expressions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Extensions;
using MIVITIX.Core.Projections.Billing.Transactions;
using Z.EntityFramework.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        public void UpdatePostPaymentsAllChanges(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId)
        {
            // Holds only existing payments and adjustments that were modified here; new rows are
            // never added, so they get no code recalculation at the end.
            var chargesIdToGenerate = new List<BillingTransaction>();
            var paymentInvoices = invoices.ToList();

            // Each chunk of invoice ids is loaded through GetById; the loop later looks invoices
            // up with First, which throws if a DTO's invoice id was not found here.
            var invoicesToProcess = paymentInvoices.Select(x => x.InvoiceId).Split().SelectMany(y =>  _context.GetRepository<BillingTransaction>().GetById(ids: y, chunkSize: 1000).ToList()).ToList();

            // Distinct ids of edited payments, including 0 for ones not yet created, which matches
            // no stored row.
            var paymentIds = paymentInvoices.SelectMany(p => p.Charges).Where(x => x.EditablePayment != null).Select(c => c.EditablePayment)
                .Select(p => p.Id).Distinct().ToList();

            var adjustmentIds = paymentInvoices.SelectMany(p => p.Charges).Where(x => x.EditableAdjusment != null).Select(c => c.EditableAdjusment)
                .Select(p => p.Id).Distinct().ToList();

            var payments = paymentIds.Split().SelectMany(chunkIds =>  _context.GetRepository<BillingPayment>().GetAll()
                                                        .Where(p => chunkIds.Contains(p.Id))).ToList();

            // Adjustments are BillingPayment rows too, told apart from payments by
            // TransactionType.
            var adjustments = adjustmentIds.Split().SelectMany(chunkIds =>  _context.GetRepository<BillingPayment>().GetAll()
                                                        .Where(p => chunkIds.Contains(p.Id))).ToList();

            // Every charge's previous deductible, co-insurance and co-pay are zeroed before any
            // record is built from it.
            foreach (var charge in paymentInvoices.SelectMany(p => p.Charges))
            {
                charge.EditablePatientResponsability.PreviousDeductible = 0.00m;
                charge.EditablePatientResponsability.PreviousCoIns = 0.00m;
                charge.EditablePatientResponsability.PreviousCoPay = 0.00m;
            }

            BillingPaymentMethod paymentMethod = null;
            // Only the first charge of each invoice decides. A method is inserted up front when
            // some invoice has a new payment (id 0 or less) and patient responsibility above zero.
            if (paymentInvoices.Any(tran => tran.Charges.Select(t => t.EditablePayment).First().Id <= 0 && tran.PatientResponsibilityEdit > 0))
            {
                paymentMethod = GetEntityPaymentMethod(payInfo);
                _context.Insert(paymentMethod);
            }

            // One server UTC time is shared as the date of every record created in this call.
            var serviceDate = _context.GetUTCServerTime();

            foreach (var dto in paymentInvoices)
            {
                BillingPayment payment = null;
                // Charges are gathered from every DTO with the same InvoiceId, so several DTOs for
                // one invoice pool their charges into each breakdown.
                var dtoCharges = paymentInvoices.SelectMany(t => t.Charges).Where(t => t.InvoiceId == dto.InvoiceId).ToList();
                var paymentId = dto.Charges.Select(t => t.EditablePayment).FirstOrDefault()?.Id;
                if (paymentId != null && paymentId.Value > 0)
                {
                    payment = payments.FirstOrDefault(p => p.Id == paymentId.Value);
                    if (payment != null)
                    {
                        payment.Amount = dto.Payment;
                        // An existing payment takes the shared method when one was inserted in
                        // this call; otherwise it keeps its stored method.
                        if (paymentMethod != null)
                            payment.PaymentMethod = paymentMethod;
                        payment.HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Non;
                        chargesIdToGenerate.Add(payment);

                        // The old breakdown rows are deleted before CreatePaymentBreakdown
                        // rebuilds them; the reverse order would leave old and new rows together.
                        _context.Delete<BillingPaymentCharges>(t => t.BillingPaymentId == paymentId);
						
                        CreatePaymentBreakdown(dtoCharges, payment);
                    }
                }
                else if (paymentId != null && paymentId.Value == 0)
                {
                    // A new payment is still created when only patient responsibility changed. For
                    // example, Payment 0 and PatientResponsibilityEdit 25 insert a payment with
                    // Amount 0.
                    if (dto.Payment > 0 || dto.PatientResponsibilityEdit > 0)
                    {
                        // The method is inserted lazily when no earlier step inserted one, and it
                        // is then reused for the remaining invoices.
                        if (paymentMethod == null)
                        {
                            paymentMethod = GetEntityPaymentMethod(payInfo);
                            _context.Insert(paymentMethod);
                        }

                        payment = new BillingPayment
                                {
                                    Active = true,
                                Amount = dto.Payment,
                                PaymentMethod = paymentMethod,
                                Date = serviceDate,
                                ParentTransactionId = dto.InvoiceId,
                                TransactionBillTypeId = dto.BillTypeId,
                                TransactionPayerId = dto.PayerId,
                                TransactionType = BillingTransactionType.Payment,
                                HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Non
                                };
                        _context.Insert(payment);

                        CreatePaymentBreakdown(dtoCharges, payment);
                    }
                }

                // Like the payment, the adjustment id comes from the first charge only: a positive
                // id updates a stored row, and 0 creates one.
                var adjustmentId = dto.Charges.Select(t => t.EditableAdjusment).FirstOrDefault()?.Id;
                if (adjustmentId != null && adjustmentId.Value > 0 )
                {
                    var adj = adjustments.FirstOrDefault(p => p.Id == adjustmentId.Value);
                    if (adj != null)
                    {
                        // The adjustment follows this iteration's payment. Payment is null when a
                        // positive id matched no loaded row, or when a new payment had no amounts,
                        // and the link is then cleared.
                        if (payment != null)
                            adj.Payment = payment;
                        else
                            adj.PaymentId = null;

                        adj.Amount = dto.Adjustment;
                        adj.HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Non;
                        chargesIdToGenerate.Add(adj);

                        // As with payments, the adjustment's breakdown rows are removed before
                        // they are rebuilt from the pooled charges.
                        _context.Delete<BillingPaymentCharges>(t => t.BillingPaymentId == adjustmentId);
						
                        CreateChargesAdjusmentByInvoices(dtoCharges, adj);
                    }
                }
                else if (adjustmentId != null && adjustmentId.Value == 0 && dto.Adjustment > 0)
                {
                    var adj = new BillingPayment
                            {
                                Active = true,
                        Amount = dto.Adjustment,
                        Date = serviceDate,
                        TransactionBillTypeId = dto.BillTypeId,
                        TransactionPayerId = dto.PayerId,
                        TransactionType = BillingTransactionType.Adjustments,
                        ParentTransactionId = dto.InvoiceId,
                        Payment = payment,
                        HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Non
                    };
                    _context.Insert(adj);
                    CreateChargesAdjusmentByInvoices(dtoCharges, adj);
                }

                // The invoice's hold state mirrors the DTO, the same flag given to its payment and
                // adjustment.
                invoicesToProcess.First(x=>x.Id == dto.InvoiceId).HoldCriteria = dto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Non;
            }
            // Inserts, updates and deletes queued above persist together here; the status updates
            // that follow run only after this commit.
            _context.BulkCommit();
			
            ChangeInvoiceStatus(paymentInvoices.SelectMany(t => t.Charges).ToList(), paymentInvoices);
            UpdatePaymentChargesStatus(paymentInvoices);
            UpdateExportedChargesPatientRespTotalAmounts(paymentInvoices);

            // Each updated existing payment or adjustment is passed by id and transaction type to
            // CalculateCodeFromSp.
            foreach (var chargeId in chargesIdToGenerate)
            {
                _daoTransaction.CalculateCodeFromSp(chargeId.Id, chargeId.TransactionType);
            }
        }
    }
}
