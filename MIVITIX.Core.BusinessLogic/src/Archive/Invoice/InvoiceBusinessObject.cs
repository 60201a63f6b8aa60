/*
 * Wraps an archived invoice entity and derives payment, adjustment, credit, refund and overpayment
 * figures from its transaction managers. The filtered enumerables pick managers by which linked
 * record they carry. The amount properties sum those managers' values and combine them into a
 * balance that never goes below zero. UpdateInvoiceBillingSatus writes a status back to the
 * wrapped entity from that balance. Price, Amount and Order return fixed defaults here, and the
 * virtual members can be overridden by derived business objects.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.BusinessLogic.Utils.Billing;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Invoice
{
    [Obsolete("This wont be used anymore.", false)]
    public class InvoiceBusinessObject : TransactionBusinessObject
    {
        #region properties
        /// <summary>
        /// The wrapped entity; every property and helper reads its TransactionManagers live, so
        /// results follow later changes to that collection.
        /// </summary>
        MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceBase _invoiceBase { get; set; }
        #endregion

        #region Constructor
        /// <summary>
        /// The same entity goes to the base class and into _invoiceBase; nothing is copied or
        /// cached.
        /// </summary>
        public InvoiceBusinessObject(MIVITIX.Core.Domain.Data.Entities.Archive.InvoiceBase invoiceBase) : base(invoiceBase)
        {
            _invoiceBase = invoiceBase;
        }
        #endregion

        #region #P#TX# Transaction Payments
        /// <summary>
        /// Returns an empty sequence when TransactionManagers is null; otherwise the query is lazy
        /// and is re-run on each enumeration.
        /// </summary>
        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.Payment> Payments => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.Payment>()
            : _invoiceBase.TransactionManagers.Where(t => t.Payment != null).Select(t => t.Payment);

        /// <summary>
        /// Keeps only payments whose manager has a PaymentValue strictly above zero, so zero and
        /// negative payment values are dropped.
        /// </summary>
        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.Payment> RealPayments => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.Payment>()
            : _invoiceBase.TransactionManagers.Where(t => t.Payment != null && t.PaymentValue > 0.0m).Select(t => t.Payment);

        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager> TransactionManagerWithPayments => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager>()
            : _invoiceBase.TransactionManagers.Where(t => t.Payment != null);

        /// <summary>
        /// Selects by a linked OverpayementCredit record rather than by amount, so a linked record
        /// with a zero amount is still included.
        /// </summary>
        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager> TransactionManagerWithOverpayments => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager>()
            : _invoiceBase.TransactionManagers.Where(t => t.OverpayementCredit != null);

        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.Adjustment> Adjustments => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.Adjustment>()
            : _invoiceBase.TransactionManagers.Where(t => t.Adjustment != null).Select(t => t.Adjustment);

        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager> TransactionManagerWithAdjustments => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager>()
            : _invoiceBase.TransactionManagers.Where(t => t.Adjustment != null);

        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager> TransactionManagerWithCredits => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager>()
            : _invoiceBase.TransactionManagers.Where(t => t.Credit != null);

        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.Refund> Refunds => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.Refund>()
            : _invoiceBase.TransactionManagers.Where(t => t.Refund != null).Select(t => t.Refund);

        public virtual IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager> TransactionManagerWithRefunds => _invoiceBase.TransactionManagers == null
            ? Enumerable.Empty<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager>()
            : _invoiceBase.TransactionManagers.Where(t => t.Refund != null);

        /// <summary>
        /// Unlike the filtered properties, this loops over TransactionManagers directly, so that
        /// collection must be non-null here.
        /// </summary>
        public virtual AccountSummary AccountSummary
        {
            get
            {
                var summary = new AccountSummary
                {
                    BilledAmount = AmountBilled,
                    ClientId = _invoiceBase.ClientId,
                    PatientId = _invoiceBase.PatientId
                };
                foreach (var transactionManager in _invoiceBase.TransactionManagers)
                {
                    // Every manager adds all five values without filtering by linked record, so a
                    // value with no matching record still counts.
                    summary.PaidAmount += transactionManager.PaymentValue;
                    summary.AdjustedAmount += transactionManager.AdjustmentValue;
                    summary.RefundedAmount += transactionManager.RefundValue;
                    summary.CreditedAmount += transactionManager.CreditValue;
                    summary.CreditOverpaidAmount += transactionManager.OverpayementCreditAmount;
                }
                return summary;
            }
        }
        #endregion

        #region Amounts
        public virtual decimal AmountPaid => TransactionManagerWithPayments.Sum(m => m.PaymentValue);
        /// <summary>
        /// Counts only managers with a positive Id; a manager with Id 0 or below is left out of
        /// this total.
        /// </summary>
        public virtual decimal AmountPaidSolid => TransactionManagerWithPayments.Where(t => t.Id > 0).Sum(m => m.PaymentValue);
        /// <summary>
        /// Caps the payment total at the billed amount, e.g. solid 120 against billed 100 gives
        /// 100.
        /// </summary>
        public virtual decimal AmountPaidSolidBounded => Math.Min(this.AmountPaidSolid, this.AmountBilled);

        public virtual decimal AmountOverpaid => TransactionManagerWithOverpayments.Sum(t => t.OverpayementCreditAmount);

        public virtual decimal AmountAdjusted => TransactionManagerWithAdjustments.Sum(m => m.AdjustmentValue);
        public virtual decimal AmountCredited => TransactionManagerWithCredits.Sum(m => m.CreditValue);
        public virtual decimal AmountRefunded => TransactionManagerWithRefunds.Sum(m => m.RefundValue);
        /// <summary>
        /// In this class it equals Balance; it is virtual so a derived class can report a different
        /// figure in GetVirtualBalanceText.
        /// </summary>
        public virtual decimal VirtualBalance => Balance;

        public virtual decimal Balance
        {
            get
            {
                // Example: billed 100, refunded 10, overpaid 0, paid 80, adjusted 5, credited 0
                // gives 100 + 10 + 0 - 85 = 25.
                decimal result = this.AmountBilled + this.AmountRefunded + this.AmountOverpaid - (this.AmountPaid + this.AmountAdjusted + this.AmountCredited);

                // A negative result is clamped, e.g. a paid amount of 120 in the example above
                // gives -5, reported as 0.
                return result >= 0 ? result : 0m;
            }
        }

        /// <summary>
        /// Zero in this class, so AmountBilled and Balance start from 0 unless a derived class
        /// overrides Price.
        /// </summary>
        public virtual decimal Price => 0m;

        /// <summary>
        /// Formats price and balance with the default decimal formatting, e.g. 100 and 25 give "100
        /// / 25".
        /// </summary>
        public string GetBalanceOfAmount()
        {
            var price = Price;
            var balance = Balance;
            return string.Format("{0} / {1}", price, balance);
        }

        public override decimal Amount => 0m;

        public virtual decimal AmountBilled => Price;

        /// <summary>
        /// While the status is RebillWaiting, the amount billed before rebilling is taken as paid
        /// plus adjusted, e.g. 60 + 15 = 75; otherwise it is AmountBilled.
        /// </summary>
        public virtual decimal AmountBilledBeforeRebill => _invoiceBase.Status == InvoiceBillingStatus.RebillWaiting ? this.AmountPaid + this.AmountAdjusted : AmountBilled;

        #endregion

        #region TransactionStatus Update Methods
        public void UpdateInvoiceBillingSatus()
        {

            // Balance is clamped at zero, so this branch runs exactly when the balance is 0 and
            // marks the invoice Paid.
            if (Balance <= 0.0m)
            {
                _invoiceBase.Status = MIVITIX.Core.Shared.Enums.InvoiceBillingStatus.Paid;
                return;
            }

            // If money is owed again, a Paid or Closed invoice drops to Partial; any other status
            // stays as it is.
            if (_invoiceBase.Status == InvoiceBillingStatus.Paid || _invoiceBase.Status == InvoiceBillingStatus.Closed)
            {
                _invoiceBase.Status = MIVITIX.Core.Shared.Enums.InvoiceBillingStatus.Partial;
            }
        }
        #endregion

        #region Virtual props
        public virtual Order Order => null;
        #endregion

        #region Invoice Helpers
        /// <summary>
        /// Sums payments, refunds and adjustments over all managers and returns the net paid
        /// amount. Adjustments are subtracted only when that amount exceeds the billed amount.
        /// </summary>
        public decimal GetRealPaid()
        {
            var paidAmount = 0m;
            var refundAmount = 0m;
            var adjustmentAmount = 0m;
            var creditAmount = 0m;

            foreach (var item in _invoiceBase.TransactionManagers)
            {
                paidAmount += item.PaymentValue;
                refundAmount += item.RefundValue;
                adjustmentAmount += item.AdjustmentValue;
            }

            var amount = AmountBilled;
            // Net money received: payments minus refunds.
            var amodue = paidAmount - refundAmount;

            // Example: billed 100, paid 130, refunded 10 gives 120 > 100, so the result is 100
            // minus adjustments; with paid 90 the result is 80.
            if (amodue > amount)
            {
                return amount - adjustmentAmount + creditAmount;
            }
            else
            {
                return amodue + creditAmount;
            }
        }

        public bool HasTransaction()
        {
            // Looks only at positive payment, adjustment or refund values; credits and
            // overpayments are not checked.
            return _invoiceBase.TransactionManagers.Any(t => t.PaymentValue > 0.0m || t.AdjustmentValue > 0.0m || t.RefundValue > 0.0m);
        }
        #endregion

        #region Get Real Paymets, Adjustment, Refunds Codes
        /// <summary>
        /// Uses the same positive-value filter as RealPayments and reads Code from each matching
        /// manager's linked Payment.
        /// </summary>
        public IEnumerable<string> GetRealPaymetsCode()
        {
            return TransactionManagerWithPayments
            .Where(t => t.PaymentValue > 0.0m)
            .Select(t => t.Payment.Code);
        }

        public IEnumerable<string> GetRealAdjustmentsCode()
        {
            return TransactionManagerWithAdjustments
            .Where(t => t.AdjustmentValue > 0.0m)
            .Select(t => t.Adjustment.Code);
        }

        public IEnumerable<string> GetRealRefundsCode()
        {
            return TransactionManagerWithRefunds
            .Where(t => t.RefundValue > 0.0m)
            .Select(t => t.Refund.Code);
        }

        public IEnumerable<string> GetRealCreditCode()
        {
            return TransactionManagerWithCredits
            .Where(t => t.CreditValue > 0.0m)
            .Select(t => t.Credit.Code);
        }

        /// <summary>
        /// The result lists payment, adjustment, refund and credit codes in that order, with
        /// duplicates kept. Each source query is enumerated once when the list is built.
        /// </summary>
        public List<string> GetRealTransactionsCode()
        {
            var payments = GetRealPaymetsCode();
            var adjustments = GetRealAdjustmentsCode();
            var refunds = GetRealRefundsCode();
            var credits = GetRealCreditCode();
            var result = new List<string>(payments);
            result.AddRange(adjustments);
            result.AddRange(refunds);
            result.AddRange(credits);
            return result;
        }
        #endregion

        #region Override Transaction Methods
        public override string GetVirtualBalanceText()
        {
            return "Balance: " + VirtualBalance.ToString();
        }

        public override string GetTransactionDetailsText(int count)
        {
            // Example: count 3 produces "For 3 " followed by the result of Pluralize on "Order"
            // with count 3.
            return string.Format("For {0} {1}", count, "Order".Pluralize(count));
        }
        #endregion
    }
}
