/*
 * Posts insurance payments and adjustments against billing invoices, and converts between
 * payment-method entities and PaymentInfoDTO. PostPayment loads each invoice's parent transaction
 * and inserts one shared payment method when money is paid. It builds payment and adjustment
 * transactions with per-charge rows, sets hold flags and commits in bulk. Only after the commit
 * does it recompute invoice status from the DTO balances and run the charge-status and
 * patient-responsibility updates. GetEntityPaymentMethod and GetPaymentMethodDTO are the two
 * directions of the payment-method mapping.
 */
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Transactions.Payments;
using System;
using System.Collections.Generic;
using System.Linq;    
using MIVITIX.Core.Domain.Data.Entities;    
using MIVITIX.Core.Domain.Services.Billing.Interfaces.Invoices;    
using MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments;
using MIVITIX.Core.Domain.Data.Entities.Billing.Transactions;    
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;    
using MIVITIX.Core.Shared.Extensions;
    
namespace MIVITIX.Core.Domain.Services.Billing.Transactions.Payments
{
    public partial class DAOPaymentInsurance : DAO<BillingPayment>, IDAOPaymentInsurance
    {    
        /// <summary>
        /// Builds the DTO from a stored payment method, choosing the branch by runtime type. A null
        /// method gives an empty DTO, and any type other than credit card or check is reported as
        /// Cash.
        /// </summary>
        private PaymentInfoDTO GetPaymentMethodDTO(BillingPaymentMethod paymentMethod)
        {
            if (paymentMethod == null)
            {
                return new PaymentInfoDTO();
            }

            PaymentInfoDTO info = new PaymentInfoDTO
            {
                Id = paymentMethod.Id
            };

            if (paymentMethod is BillingPaymentCreditCard)
            {
                BillingPaymentCreditCard paymentCC = paymentMethod as BillingPaymentCreditCard;

                info.Address = paymentCC.Address;
                info.CityId = paymentCC.CityId;
                info.StateId = paymentCC.StateId;
                info.CountryId = paymentCC.CountryId;
                info.ZipCodeId = paymentCC.ZipCodeId;
                info.ZipCodeExtra = paymentCC.ZipCodeExtra;
                info.CreditCardHolder = paymentCC.CreditCardHolder;
                info.CreditCardNumber = paymentCC.CreditCardNumber;
                info.SecurityCode = paymentCC.SecurityCode;
                info.ExpirationDate = paymentCC.ExpirationDate;
                info.CreditCardType = paymentCC.CreditCardType;

                // Only the credit-card branch copies the billing address; check and cash DTOs
                // leave those fields unset.
                info.PaymentMethod = PaymentMethod.CreditCard;
            }
            else if (paymentMethod is BillingPaymentCheck)
            {
                BillingPaymentCheck paymentCheck = paymentMethod as BillingPaymentCheck;

                info.CheckNumber = paymentCheck.CheckNumber;
                info.CheckDate = paymentCheck.CheckDate;

                // Because GetEntityPaymentMethod stores ManagedPayment as
                // BillingCheckType.ManagedCheck, such a payment reads back here as
                // PaymentMethod.ManagedCheck.
                switch (paymentCheck.CheckType)
                {
                    case BillingCheckType.Check:
                        info.PaymentMethod = PaymentMethod.CheckPay;
                        break;
                    case BillingCheckType.ManagedCheck:
                        info.PaymentMethod = PaymentMethod.ManagedCheck;
                        break;
                    case BillingCheckType.BoundCheck:
                        info.PaymentMethod = PaymentMethod.BoundCheckPay;
                        break;
                    case BillingCheckType.TradeCheck:
                        info.PaymentMethod = PaymentMethod.TradeCheck;
                        break;
                    default:
                        // A check type outside the four handled values throws instead of producing
                        // a DTO with no method.
                        throw new ArgumentOutOfRangeException();
                }
            }
            else
            {
                info.PaymentMethod = PaymentMethod.Cash;
            }

            return info;
        }
        
        /// <summary>
        /// Passes the ids to GetPaymentCharges in groups formed by Split(1000) and flattens the
        /// results into one sequence. SelectMany is deferred, so the queries run only when the
        /// caller enumerates.
        /// </summary>
        public IEnumerable<PaymentChargeBasicDTO> GetChargesInfo(IEnumerable<int> chargesIds)
        {
            return chargesIds.Split(1000).SelectMany(ids => GetPaymentCharges(ids));
        }

        /// <summary>
        /// Sets invoice status from the balances carried in the DTOs, not from values read back
        /// from the database. Charges on hold are ignored, so an invoice whose charges are all held
        /// gets no status change here.
        /// </summary>
        private void ChangeInvoiceStatus(IEnumerable<PaymentInsuranceChargesDTO> paymentCharges, IEnumerable<PaymentInsuranceDTO> invoices)
        {
            var charges = paymentCharges.ToList();
            var paymentInsuranceDtos = invoices.ToList();

            // Sums the balances of non-held charges per invoice; a sum of exactly zero marks the
            // invoice Paid. Example: balances 40 and -40 give 0, so the invoice is Paid.
            var fullPaid = charges
                .Where(a => a.OnHold == false)
                .GroupBy(t => t.InvoiceId)
                .Select(t => new { t.Key, Balance = t.Sum(a => a.Balance) })
                .Where(x => x.Balance == decimal.Zero)
                .Select(x => x.Key).ToList();

            // Unlike the New and Pending updates below, this call runs even when the list is
            // empty.
            _daoInvoice.UpdateStatus(fullPaid, BillingInvoiceStatus.Paid);

            List<int> newInvoices = new List<int>();
            List<int> invoicesBefore30Days = new List<int>();

            // Invoices with a positive remaining balance are split by invoice date below. A
            // negative total matches neither this query nor the Paid query, so its status is left
            // as it was.
            var showInBillingPanel = charges
                .Where(a => a.OnHold == false)
                .GroupBy(t => t.InvoiceId)
                .Select(t => new { t.Key, Balance = t.Sum(a => a.Balance) })
                .Where(x => x.Balance > decimal.Zero)
                .Select(x => x.Key).ToList();

            // The cutoff is inclusive. If today is the 31st, the cutoff is the 1st, and an invoice
            // dated on the 1st still counts as New.
            DateTime from30Days = DateTime.Today.Subtract(TimeSpan.FromDays(30));

            foreach (var id in showInBillingPanel)
            {
                // An id with no matching invoice DTO is skipped and keeps its current status.
                var inv = paymentInsuranceDtos.FirstOrDefault(x => x.InvoiceId == id);
                if (inv != null)
                {
                    if (inv.InvoiceDate >= from30Days)
                    {
                        newInvoices.Add(id);
                    }
                    else
                    {
                        invoicesBefore30Days.Add(id);
                    }
                }
            }

            if (newInvoices.Any())
            {
                _daoInvoice.UpdateStatus(newInvoices, BillingInvoiceStatus.New);
            }

            if (invoicesBefore30Days.Any())
            {
                _daoInvoice.UpdateStatus(invoicesBefore30Days, BillingInvoiceStatus.Pending);
            }
        }

        /// <summary>
        /// Nothing is written until BulkCommit; the status and total updates after it depend on the
        /// payment rows already being saved.
        /// </summary>
        public void PostPayment(IEnumerable<PaymentInsuranceDTO> invoices, PaymentInfoDTO payInfo, int? currentUserId)
        {
            List<BillingTransaction> transactions = new List<BillingTransaction>();

            List<PaymentInsuranceDTO> payment = invoices.ToList();
            // Loads the parent transactions whose ids equal the invoice ids, in chunks. The loop
            // below requires one to exist for every invoice.
            List<BillingTransaction> trans = payment.Select(x => x.InvoiceId).Split(1000).SelectMany(chunkIds => _context.GetRepository<BillingTransaction>().GetById(chunkIds, false, 1000)).ToList();

            BillingPaymentMethod methodPayment = null;

            // A single payment-method entity is created only when some invoice has a payment or an
            // edited patient responsibility, and all payments in this call share it. When no
            // invoice does, methodPayment stays null.
            if (payment.Any(i => i.Payment > decimal.Zero) || payment.Any(p => p.PatientResponsibilityEdit > decimal.Zero))
            {
                methodPayment = GetEntityPaymentMethod(payInfo);
                _context.Insert<BillingPaymentMethod>(methodPayment);
            }

            DateTime now = _context.GetUTCServerTime();

            foreach (var paymentInsuranceDto in payment)
            {
                // Collects charges from every DTO that belong to this invoice. Charges listed
                // under another DTO with the same InvoiceId are included too.
                List<PaymentInsuranceChargesDTO> charges = payment.SelectMany(p => p.Charges).Where(x => x.InvoiceId == paymentInsuranceDto.InvoiceId).ToList();

                BillingPayment patientResp = null;
                // An edited patient responsibility alone also creates the payment, whose Amount is
                // then Payment and may be zero.
                if (paymentInsuranceDto.PatientResponsibilityEdit > decimal.Zero || paymentInsuranceDto.Payment > decimal.Zero)
                {
                    patientResp = new BillingPayment
                    {
                        Active = true,
                        Amount = paymentInsuranceDto.Payment,
                        PaymentMethod = methodPayment,
                        Date = now,
                        ParentTransactionId = paymentInsuranceDto.InvoiceId,
                        TransactionBillTypeId = paymentInsuranceDto.BillTypeId,
                        TransactionPayerId = paymentInsuranceDto.PayerId,
                        TransactionType = BillingTransactionType.PaymentInsurance,
                        HoldCriteria = paymentInsuranceDto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Available
                    };
                    transactions.Add(patientResp);

                    // Per-charge detail for the payment is built by CreatePaymentBreakdown.
                    CreatePaymentBreakdown(charges, patientResp);

                    
                }

                // The adjustment is its own transaction, linked through Payment to the payment
                // above. That link is null when no payment was created for this invoice.
                if (paymentInsuranceDto.Adjustment > decimal.Zero)
                {
                    BillingPayment adjustment = new BillingPayment
                    {
                        Active = true,
                        Amount = paymentInsuranceDto.Adjustment,
                        Date = now,
                        TransactionBillTypeId = paymentInsuranceDto.BillTypeId,
                        TransactionPayerId = paymentInsuranceDto.PayerId,
                        TransactionType = BillingTransactionType.EditAdjustment,
                        ParentTransactionId = paymentInsuranceDto.InvoiceId,
                        Payment = patientResp,
                        HoldCriteria = paymentInsuranceDto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Available
                    };
                    transactions.Add(adjustment);

                    // Inserts one detail row per charge carrying that charge's Adjustment amount.
                    CreateChargesAdjusmentByInvoices(charges, adjustment);
                }

                // First throws when the invoice id was not among the transactions loaded above.
                var parentTransaction =
                    trans.First(x => x.Id == paymentInsuranceDto.InvoiceId);
                // The parent invoice takes the same hold state as the new payment and adjustment,
                // so they stay consistent.
                parentTransaction.HoldCriteria = paymentInsuranceDto.OnHold ? BillingHoldCriteria.OnHold : BillingHoldCriteria.Available;
                _context.Update<BillingTransaction>(parentTransaction);

            }

            // The transactions are inserted only after every invoice is processed, in creation
            // order. The detail rows were inserted earlier and refer to their payment by object.
            foreach (BillingTransaction transaction in transactions)
            {
                _context.Insert<BillingTransaction>(transaction);
            }
            _context.BulkCommit(true);

            // Runs after the commit and uses the same DTO charges. With no charges, nothing is New
            // or Pending.
            ChangeInvoiceStatus(payment.SelectMany(p => p.Charges), payment);

            // These two updates run last, once the status changes above have been made.
            UpdatePaymentChargesStatus(payment);
            UpdateChargesPatientRespTotalAmounts(payment);
        }

        /// <summary>
        /// Writes only BillingInvoiceDataId, the payment link and Amount. The deductible,
        /// coinsurance and copay fields are left unset.
        /// </summary>
        private void CreateChargesAdjusmentByInvoices(IEnumerable<PaymentInsuranceChargesDTO> charges, BillingPayment adjusment)
        {
            foreach (PaymentInsuranceChargesDTO c in charges)
            {
                BillingPaymentCharges adjustmentDetail = new BillingPaymentCharges
                {
                    BillingInvoiceDataId = c.InvoiceDataId,
                    BillingPayment = adjusment,
                    Amount = c.Adjustment
                };
                _context.Insert<BillingPaymentCharges>(adjustmentDetail);
            }
        }

        /// <summary>
        /// Makes one detail row per charge with Deductible, CoIns and CoPay copied and no Amount.
        /// The row references the payment by object rather than by id.
        /// </summary>
        private void CreateChargesResponsabilityByInvoices(IEnumerable<PaymentInsuranceChargesDTO> charges, BillingPayment patientRespon)
        {
            foreach (PaymentInsuranceChargesDTO charge in charges)
            {
                BillingPaymentCharges patientResponDetail = new BillingPaymentCharges
                {
                    BillingInvoiceDataId = charge.InvoiceDataId,
                    BillingPayment = patientRespon,
                    Deductible = charge.Deductible,
                    CoIns = charge.CoIns,
                    CoPay = charge.CoPay,
                };
                _context.Insert<BillingPaymentCharges>(patientResponDetail);
            }
        }

        /// <summary>
        /// Builds the entity to insert from the DTO. A null DTO yields a cash method, so
        /// PostPayment still gets a method when payInfo is missing.
        /// </summary>
        private BillingPaymentMethod GetEntityPaymentMethod(PaymentInfoDTO info)
        {
            if (info == null)
            {
                return new BillingPaymentCash();
            }

            BillingPaymentMethod paymentMethod;
            switch (info.PaymentMethod)
            {
                case PaymentMethod.Cash:
                    paymentMethod = new BillingPaymentCash();
                    break;
                case PaymentMethod.CreditCard:
                    paymentMethod = new BillingPaymentCreditCard
                    {
                        CreditCardHolder = info.CreditCardHolder,
                        CreditCardNumber = info.CreditCardNumber,
                        CreditCardType = info.CreditCardType,
                        SecurityCode = info.SecurityCode,
                        ExpirationDate = info.ExpirationDate,
                        // BillPayAddress
                        Address = info.Address,
                        CountryId = info.CountryId,
                        StateId = info.StateId,
                        CityId = info.CityId,
                        ZipCodeId = info.ZipCodeId,
                        ZipCodeExtra = info.ZipCodeExtra
                    };
                    break;
                case PaymentMethod.CheckPay:
                    paymentMethod = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.Check
                    };
                    break;
                case PaymentMethod.BoundCheckPay:
                    paymentMethod = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.BoundCheck
                    };
                    break;
                case PaymentMethod.TradeCheck:
                    paymentMethod = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.TradeCheck
                    };
                    break;
                case PaymentMethod.ManagedCheck:
                    paymentMethod = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.ManagedCheck
                    };
                    break;
                // ManagedPayment is stored as a check of type ManagedCheck, the same as
                // PaymentMethod.ManagedCheck.
                case PaymentMethod.ManagedPayment:
                    paymentMethod = new BillingPaymentCheck
                    {
                        CheckNumber = info.CheckNumber,
                        CheckDate = info.CheckDate,
                        CheckType = BillingCheckType.ManagedCheck
                    };
                    break;
                default:
                    // A PaymentMethod value not listed above throws, so PostPayment stops before
                    // anything is committed.
                    throw new ArgumentOutOfRangeException();
            }

            return paymentMethod;
        }
    }
}
