/*
 * Exposes the invoice business object's members as extension methods on InvoiceBase. Each method
 * passes the entity to InvoiceFactory.GetInvoice, which builds a fresh business object on every
 * call, and returns that object's member. Nothing is cached, so each figure is recomputed from the
 * entity's current transaction managers. Every call inherits the factory's type requirements and
 * exceptions.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.BusinessLogic.Utils.Billing;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Invoice
{
    [Obsolete("This wont be used anymore.", false)]
    public static class InvoiceManager
    {
        #region Invoice Properties
        /// <summary>
        /// The returned sequence is lazy and remains bound to the entity, so enumerating it later
        /// reflects the entity's state at that later time.
        /// </summary>
        public static IEnumerable<Payment> Payments(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Payments;
        }
        public static IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.Payment> RealPayments(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).RealPayments;
        }
        public static IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.TransactionManager> TransactionManagerWithPayments(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).TransactionManagerWithPayments;
        }

        public static IEnumerable<TransactionManager> TransactionManagerWithOverpayments(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).TransactionManagerWithOverpayments;
        }

        public static IEnumerable<Adjustment> Adjustments(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Adjustments;
        }

        public static IEnumerable<TransactionManager> TransactionManagerWithAdjustments(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).TransactionManagerWithAdjustments;
        }

        public static IEnumerable<TransactionManager> TransactionManagerWithCredits(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).TransactionManagerWithCredits;
        }

        public static IEnumerable<MIVITIX.Core.Domain.Data.Entities.Archive.Refund> Refunds(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Refunds;
        }

        public static IEnumerable<TransactionManager> TransactionManagerWithRefunds(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).TransactionManagerWithRefunds;
        }

        /// <summary>
        /// The summary is computed when this is called, then returned as a standalone object that
        /// does not track later changes.
        /// </summary>
        public static AccountSummary AccountSummary(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AccountSummary;
        }
        #endregion

        #region Amount properties
        /// <summary>
        /// Every amount extension builds a new wrapper, so computing several figures repeats the
        /// lookup and the summation each time.
        /// </summary>
        public static decimal AmountPaid(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountPaid;
        }

        public static decimal AmountPaidSolid(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountPaidSolid;
        }
        public static decimal AmountPaidSolidBounded(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountPaidSolidBounded;
        }

        public static decimal AmountOverpaid(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountOverpaid;
        }

        public static decimal AmountAdjusted(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountAdjusted;
        }

        public static decimal AmountCredited(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountCredited;
        }
        public static decimal AmountRefunded(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountRefunded;
        }

        /// <summary>
        /// This is the clamped balance, never negative, as computed by the wrapper for the entity's
        /// concrete type.
        /// </summary>
        public static decimal Balance(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Balance;
        }

        public static decimal Price(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Price;
        }

        public static string GetBalanceOfAmount(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetBalanceOfAmount();
        }

        /// <summary>
        /// Returns the wrapper's Amount override, which is 0 unless a mapped derived type replaces
        /// it.
        /// </summary>
        public static decimal Amount(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Amount;
        }

        public static decimal AmountBilled(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountBilled;
        }

        public static decimal AmountBilledBeforeRebill(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).AmountBilledBeforeRebill;
        }
        #endregion

        #region #P#V

        /// <summary>
        /// The base wrapper returns null here, so a null result is possible unless the mapped type
        /// overrides Order.
        /// </summary>
        public static Order Order(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).Order;
        }
        #endregion

        #region #P#m
        /// <summary>
        /// Returns net payments minus refunds, or the billed amount minus adjustments when that net
        /// amount exceeds the billed amount.
        /// </summary>
        public static decimal GetRealPaid(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetRealPaid();
        }

        public static bool HasTransaction(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).HasTransaction();
        }

        public static IEnumerable<string> GetRealPaymetsCode(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetRealPaymetsCode();
        }

        public static IEnumerable<string> GetRealAdjustmentsCode(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetRealAdjustmentsCode();
        }

        public static IEnumerable<string> GetRealRefundsCode(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetRealRefundsCode();
        }

        public static IEnumerable<string> GetRealCreditCode(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetRealCreditCode();
        }

        /// <summary>
        /// Returns a new list on each call, so the caller can change it without affecting the
        /// entity.
        /// </summary>
        public static List<string> GetRealTransactionsCode(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).GetRealTransactionsCode();
        }

        /// <summary>
        /// The count is passed through unchanged; the entity only selects which wrapper type
        /// formats the text.
        /// </summary>
        public static string GetTransactionDetailsText(this InvoiceBase self, int count)
        {
            return InvoiceFactory.GetInvoice(self).GetTransactionDetailsText(count);
        }

        #endregion

        #region Virtual Props

        /// <summary>
        /// Returns the same figure as Balance unless the mapped wrapper type overrides
        /// VirtualBalance.
        /// </summary>
        public static decimal VirtualBalance(this InvoiceBase self)
        {
            return InvoiceFactory.GetInvoice(self).VirtualBalance;
        }
        #endregion

    }
}
