/*
 * Posts insurance payments and adjustments for a batch of invoice DTOs, with every change queued
 * on the shared _context and saved by one BulkCommit(true) per public method. UpdatePostPayments
 * rewrites or creates one payment and rewrites an existing adjustment per invoice, rebuilding
 * their per-charge rows, then runs the invoice and charge status helpers once the commit is done.
 * CreatePatientResponsability adds patient-responsibility transactions the same way.
 * UpdateAllPayments reaches every payment under one stored payment method, and
 * UpdateBuildPaymentMethod copies edited card or check details onto such a method.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using AutoMapper;
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using MIVITIX.Core.Shared.Extensions;

namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {
        /// <summary>
        /// For each invoice, only the first charge's EditablePayment and EditableAdjusment ids
        /// decide whether rows are edited (id above zero) or a payment is created (id zero or
        /// below); new payments are inserted only after the loop.
        /// </summary>
        public void UpdatePostPayments(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo,
            int? currentUserId, bool onHold = false)
        {
            // Materialised once because the sequence is walked several times below.
            var invoiceArray = invoices as PaymentInsuranceDTO[] ?? invoices.ToArray();
            var charges = invoiceArray.SelectMany(t => t.Charges).ToArray();
            var newAdjusmentList = new List<BillingTransaction>();
            BillingPaymentMethod paymentMethod = null;

            // The payment method is built only when some charge holds a not-yet-saved editable
            // payment and some invoice has PatientResponsibilityEdit above zero; otherwise
            // paymentMethod stays null and every new payment below gets a null PaymentMethod.
            var editablePayment = invoiceArray.SelectMany(t => t.Charges)
                .Select(t => t.EditablePayment).FirstOrDefault(p => p != null && p.Id <= 0);

            if (editablePayment != null && editablePayment.Id <= 0)
            {
                if (invoiceArray.Any(tran => tran.PatientResponsibilityEdit > 0))
                {
                    paymentMethod = GetEntityPaymentMethod(payInfo);
                    // One method row is shared by all payments created in this call.
                    _context.Insert(paymentMethod);
                }
            }

            // A single server timestamp dates every new payment of the batch.
            var currentDate = _context.GetUTCServerTime();

            foreach (var tran in invoiceArray)
            {
                // First throws InvalidOperationException for an invoice whose Charges is empty.
                var adjusmentId = tran.Charges.Select(t => t.EditableAdjusment).First().Id;
                var paymentId = tran.Charges.Select(t => t.EditablePayment).First().Id;

                // Filters the flattened charges of the whole batch by InvoiceId rather than
                // reading tran.Charges directly.
                var invoiceCharges =
                    charges.Where(t => t.InvoiceId == tran.InvoiceId).ToArray();

                if (paymentId > 0)
                {
                    var currentPaymentData = _context.GetRepository<BillingPayment>()
                        .GetById(paymentId);

                    currentPaymentData.Amount = tran.Payment;
                    // Existing rows take their hold state from the onHold argument, not from
                    // tran.OnHold.
                    currentPaymentData.HoldCriteria = onHold
                        ? BillingHoldCriteria.OnHoldByBilling
                        : BillingHoldCriteria.NoHold;
                    _context.Update(currentPaymentData);

                    // Removes every per-charge row of this payment before the breakdown is rebuilt
                    // from invoiceCharges.
                    _context.Delete<BillingPaymentCharges>(t => t.BillingPaymentId == paymentId);
                    // Update amounts by invoices (do the payment)
                    CreatePaymentBreakdown(invoiceCharges, currentPaymentData);
                }
                else if (paymentId <= 0 && tran.PatientResponsibilityEdit > 0) 
                {
                    // A new payment takes its hold state from tran.OnHold; with onHold false and
                    // tran.OnHold true, an edited payment becomes NoHold while a new one becomes
                    // OnHoldByBilling.
                    var newPaymentData = new BillingPayment
                    {
                        Active = true,
                        Amount = tran.Payment,
                        Date = currentDate,
                        PaymentMethod = paymentMethod,
                        ParentTransactionId = tran.InvoiceId,
                        TransactionBillTypeId = tran.BillTypeId,
                        TransactionPayerId = tran.PayerId,
                        TransactionType = BillingTransactionType.Payment,
                        HoldCriteria = tran.OnHold
                            ? BillingHoldCriteria.OnHoldByBilling
                            : BillingHoldCriteria.NoHold
                    };

                    CreatePaymentBreakdown(invoiceCharges, newPaymentData);
                    // Queued instead of inserted so the inserts happen after all existing rows are
                    // edited.
                    newAdjusmentList.Add(newPaymentData);
                }

                // Adjustments are only rewritten here; an adjustment id of zero or below creates
                // nothing.
                if (adjusmentId > 0)
                {
                    var currentAdjusmentData = _context.GetRepository<BillingPayment>()
                        .GetById(adjusmentId);

                    currentAdjusmentData.Amount = tran.Adjustment;
                    currentAdjusmentData.HoldCriteria = onHold
                        ? BillingHoldCriteria.OnHoldByBilling
                        : BillingHoldCriteria.NoHold;
                    _context.Update(currentAdjusmentData);
                    _context.Delete<BillingPaymentCharges>(t => t.BillingPaymentId == adjusmentId);

                    CreateChargesAdjusmentByInvoices(invoiceCharges, currentAdjusmentData);
                }
            }

            foreach (var adjustment in newAdjusmentList)
            {
                _context.Insert(adjustment);
            }

            // Saved before the status helpers run, so they are called only after this batch is
            // committed.
            _context.BulkCommit(true);

            ChangeInvoiceStatus(charges, invoiceArray);
            UpdatePaymentChargesStatus(invoiceArray);
            UpdateChargesPatientRespTotalAmounts(invoiceArray);
        }

        /// <summary>
        /// Adds one PatientResponsability transaction per invoice whose PatientResponsibilityEdit
        /// is above zero, split over that invoice's charges, always with NoHold; invoices at zero
        /// or below are skipped.
        /// </summary>
        public void CreatePatientResponsability(IEnumerable<PaymentInsuranceDTO> invoices)
        {
            var newPRAdjustmentlist = new List<BillingTransaction>();
            var invoicesArray = invoices as PaymentInsuranceDTO[] ?? invoices.ToArray();
            var charges = invoicesArray.SelectMany(t => t.Charges).ToArray();

            var currentDate = _context.GetUTCServerTime();

            foreach (var tran in invoicesArray)
            {
                var invoiceCharges =
                    charges.Where(t => t.InvoiceId == tran.InvoiceId).ToArray();

                if (tran.PatientResponsibilityEdit > 0)
                {
                    var newPaymentData = new BillingPayment
                    {
                        Active = true,
                        Amount = tran.PatientResponsibilityEdit,
                        Date = currentDate,
                        TransactionBillTypeId = tran.BillTypeId,
                        TransactionPayerId = tran.PayerId,
                        TransactionType = BillingTransactionType.PatientResponsability,
                        ParentTransactionId = tran.InvoiceId,
                        HoldCriteria = BillingHoldCriteria.NoHold
                    };

                    // Added to the list before the breakdown is built; every queued row is
                    // inserted after the loop and saved in one commit.
                    newPRAdjustmentlist.Add(newPaymentData);
                    CreateChargesResponsabilityByInvoices(invoiceCharges, newPaymentData);
                }
            }

            foreach (var adjustment in newPRAdjustmentlist)
            {
                _context.Insert(adjustment);
            }

            _context.BulkCommit(true);
        }

        /// <summary>
        /// Sets each Payment-type transaction under the payment method of paymentId to the Payment
        /// amount of the DTO whose Id equals its ParentTransactionId, then sets invoice statuses
        /// from Balance.
        /// </summary>
        public void UpdateAllPayments(IList<PaymentInsuranceDTO> invoices, PaymentInfoDTO info,
            int? currentUserId, int paymentId)
        {
            var paymentData = _context.GetRepository<BillingPayment>().GetById(paymentId);

            // paymentData is used only to reach its payment method and, through it, the sibling
            // payments sharing that method.
            var currPayments = paymentData.PaymentMethod.Payments.Where(
                x => x.TransactionType == BillingTransactionType.Payment).Distinct().ToList();

            var currPaymentsIds = currPayments.Where(x => x.TransactionType == BillingTransactionType.Payment)
                .Select(x => x.Id).ToList();

            var newPaymentByCharges = new List<BillingTransaction>();

            _context.GetRepository<BillingTransaction>()
                .GetAll(false).Where(x => currPaymentsIds.Contains(x.ParentTransactionId.Value) 
                                && (int)x.TransactionType == (int)BillingTransactionType.Adjustment).ToList();

            currPayments.ForEach(pay =>
            {
                // We only have one invoice by payment, in the screen
                var dto = invoices.First(x => x.Id == pay.ParentTransactionId);
                // First throws when no DTO in invoices has an Id matching the payment's
                // ParentTransactionId.
                pay.Amount = dto.Payment;

                _context.Update(pay);
            });

            _context.Update(paymentData);

            if (newPaymentByCharges.Any())
            {
                foreach (var newCharge in newPaymentByCharges)
                {
                    _context.Insert(newCharge);
                }
            }

            // Balances 50, 0 and -10 give Billed, Paid and no status change, since a negative
            // balance matches neither filter.
            var ids = invoices.Where(x => x.Balance > 0)
                .Select(x => x.Id).ToList();

            if (ids.Any())
            {
                _daoInvoice.UpdateStatus(ids, BillingInvoiceStatus.Billed);
            }

            var paidIds = invoices.Where(x => x.Balance == 0)
                .Select(x => x.Id).ToList();

            if (paidIds.Any())
            {
                _daoInvoice.UpdateStatus(paidIds, BillingInvoiceStatus.Paid);
            }

            // Here the invoice status calls are made before the commit, unlike UpdatePostPayments.
            _context.BulkCommit(true);
        }

        /// <summary>
        /// Loads the stored method by payInfo.Id and overwrites its subtype-specific fields with
        /// the values in payInfo.
        /// </summary>
        private void UpdateBuildPaymentMethod(PaymentInfoDTO payInfo)
        {
            var paymentMethodData = _context.GetRepository<BillingPaymentMethod>().GetById(payInfo.Id);

            if (paymentMethodData is BillingPaymentCreditCard card)
            {
                card.Address = payInfo.Address;
                card.CityId = payInfo.CityId;
                card.StateId = payInfo.StateId;
                card.CountryId = payInfo.CountryId;
                card.ZipCodeId = payInfo.ZipCodeId;
                card.ZipCodeExtra = payInfo.ZipCodeExtra;
                card.CreditCardHolder = payInfo.CreditCardHolder;
                card.CreditCardNumber = payInfo.CreditCardNumber;
                card.SecurityCode = payInfo.SecurityCode;
                card.ExpirationDate = payInfo.ExpirationDate;
                card.CreditCardType = payInfo.CreditCardType;
            }
            else if (paymentMethodData is BillingPaymentCheck check)
            {
                check.CheckNumber = payInfo.CheckNumber;
                check.CheckDate = payInfo.CheckDate;

                // CheckType is derived from payInfo.PaymentMethod, not kept from the stored row;
                // any unlisted value throws before Update is reached.
                switch (payInfo.PaymentMethod)
                {
                    case PaymentMethod.CreditCard:
                        check.CheckType = BillingCheckType.Credit;
                        break;
                    case PaymentMethod.Wire:
                        check.CheckType = BillingCheckType.Wire;
                        break;
                    case PaymentMethod.Check:
                        check.CheckType = BillingCheckType.Baak;
                        break;
                    case PaymentMethod.Credit:
                        check.CheckType =
                            BillingCheckType.CreditACH;
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }

            // A method that is neither a card nor a check is passed to Update with no fields
            // changed.
            _context.Update(paymentMethodData);
        }
    }
}
