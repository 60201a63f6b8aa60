/*
 * Static helpers that create billing transactions and exclude charges from an order. Each Create
 * method builds a new entity through the unit of work and inserts it before filling it in. It then
 * stamps the matching TransactionType and the local current time, and gets a code from
 * CodeCalculatorHelper using a three-letter prefix. ExcludeChargesFromOrder hands each status
 * change to InvoiceBaseBussinesLogic, then refreshes the order's waived flag and billing status.
 */
using MIVITIX.Core.BusinessLogic.Archive.BussinesLogic.Billing.Invoice;
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Interfaces;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class BillingHelper
    {
        /// <summary>
        /// Builds a new fixed DateTime on every read; nothing in this class reads it.
        /// </summary>
        public static DateTime Icd10Date
        {
            get
            {
                return new DateTime(2015, 10, 1);
            }
        }
        
        public static Adjustment CreateAdjustment(IUnitOfWork context, int count = 1)
        {
            var adjustment = context.New<Adjustment>();
            // Insert runs before the fields and code are set, so the entity is already registered
            // with the unit of work when CodeCalculatorHelper receives it together with the
            // context.
            context.Insert(adjustment);

            adjustment.TransactionType = TransactionType.Adjustment;
            adjustment.Date = DateTime.Now;
            // The count parameter is passed through, as in CreateRefund and CreateCredit.
            adjustment.Code = CodeCalculatorHelper.CalculateCode<Adjustment>(adjustment, "ADJ", context, 5, count);

            return adjustment;
        }
        
        public static Payment CreatePayment(IUnitOfWork context)
        {
            var payment = context.New<Payment>();
            context.Insert(payment);

            payment.TransactionType = TransactionType.Payment;
            payment.Date = DateTime.Now;
            // Unlike the other creators, the count argument is fixed at 1 here, and the payment
            // method starts as cash.
            payment.Code = CodeCalculatorHelper.CalculateCode<Payment>(payment, "PAY", context, 5, 1);
            payment.Method = PaymentMethods.Cash;

            return payment;
        }
        
        public static Refund CreateRefund(IUnitOfWork context, int count = 1)
        {
            var refund = context.New<Refund>();
            context.Insert(refund);

            refund.TransactionType = TransactionType.Refund;
            refund.Date = DateTime.Now;
            refund.Code = CodeCalculatorHelper.CalculateCode<Refund>(refund, "REF", context, 5, count);

            return refund;
        }
        
        public static Credit CreateCredit(this IUnitOfWork context, int count = 1)
        {
            var credit = context.New<Credit>();
            context.Insert(credit);

            credit.TransactionType = TransactionType.Credit;
            credit.Date = DateTime.Now;
            credit.Code = CodeCalculatorHelper.CalculateCode<Credit>(credit, "CRE", context, 5, count);

            return credit;
        }
        
        public static void ExcludeChargesFromOrder(this IUnitOfWork context, Order order, ICollection<IBillCharges> charges)
        {
            // A null order or an empty charges collection is a no-op, and the order's flags stay
            // unchanged.
            if (order == null || charges.Count == 0)
                return;

            InvoiceBaseBussinesLogic invoicebl = new InvoiceBaseBussinesLogic(context);
            foreach (var charge in charges)
            {
                invoicebl.SetChargeWithStatus(order.Id, charge.BillableId, charge.OtherTestId, charge.BillableType, BillChargeStatus.Excluded);
            }

            // Recomputed from all of the order's invoice data rather than set to true, so it
            // covers excluded charges from earlier calls as well as this one.
            order.HasWaivedCharges = order.InvoiceDatas.Any(m => m.Status == BillChargeStatus.Excluded);
            OrderHelper.UpdateBillingStatus(order);
        }
        /// <summary>
        /// Only BillingId and Position are copied, and every other property of the new link keeps
        /// its default; the reverse converter below does the same.
        /// </summary>
        public static M2MOrderBilling ConvertFromRequisitionToOrder(RequisitionBilling self)
        {
            return new M2MOrderBilling()
            {
                BillingId = self.BillingId,
                Position = self.Position
            };
        }

        public static RequisitionBilling ConvertFromOrderToRequisition(M2MOrderBilling self)
        {
            return new RequisitionBilling()
            {
                BillingId = self.BillingId,
                Position = self.Position

            };
        }
    }
}
