/*
 * Extension helpers for the transaction manager view model and entity. The comment helpers add an
 * entity both to the list of newly added comments and to the full list. CreatePaymentOnHold builds
 * a held payment from the view model's transaction and billed payments, and
 * PatientResponsabilityAmount totals patient responsibility. The Add methods attach one payment,
 * adjustment, refund or credit to a manager entity.
 */
using MIVITIX.Core.BusinessLogic.Archive.ViewModels.Billing;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Utils;
using System;
using System.Collections.Generic;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.", false)]
    public static class TransactionManagerHelper
    {
        /// <summary>
        /// Adds the same entity to both lists; adding it again to either list by hand would put it
        /// there twice.
        /// </summary>
        public static void AddOrderInternalComments(this TransactionManagerViewModel self, OrderInternalComment entity)
        {
            self.AddedOrderInternalComments.Add(entity);
            self.OrderInternalComments.Add(entity);
        }

        public static void AddInvoiceInternalComments(this TransactionManagerViewModel self, InvoiceInternalComment entity)
        {
            self.AddedInvoiceInternalComments.Add(entity);
            self.InvoiceInternalComments.Add(entity);
        }

        public static PaymentOnHold CreatePaymentOnHold(this TransactionManagerViewModel self, string checkNumber)
        {
            // A missing bill type throws before the held payment is built, and each billed payment
            // view model then yields one held line.
            if (!self.Transaction.BillTypeId.HasValue)
            {
                throw new Exception("BillTypeId can't be null.");
            }

            var paymentOnHold = new PaymentOnHold
            {
                BillTypeId = self.Transaction.BillTypeId.Value,
                InvoiceId = self.Transaction.InvoiceId.Value,
                CheckNumber = checkNumber,
                CheckDateTime = self.CheckDateTime,
                PaymentValue = self.Transaction.PaymentValue,
                AdjustmentValue = self.Transaction.AdjustmentValue,
                BilledPayments = new List<BilledPaymentOnHold>(),
            };

            foreach (BilledPaymentViewModel billedPaymentViewModel in self.PaymentViewModels)
            {
                var billedPaymentOnHold = billedPaymentViewModel.CreateBilledPaymentOnHold();
                paymentOnHold.BilledPayments.Add(billedPaymentOnHold);
            }

            return paymentOnHold;
        }

        public static decimal PatientResponsabilityAmount(this TransactionManagerViewModel self)
        {
            var entity = self.PaymentViewModels;
            // A null list gives 0, and so does an empty one; otherwise responsibilities of 20 and
            // 15.5, for example, give 35.5.
            return entity == null
                ? 0M
                : entity
                    .Sum(t => t.PatientResponsibility);
        }

        public static void AddPayment(this TransactionManager self, Payment payment)
        {
            // Each Add method replaces whatever the manager held in that slot, so a manager holds
            // at most one of each kind.
            self.Payment = payment;
        }

        public static void AddAdjustment(this TransactionManager self, Adjustment adjustment)
        {
            self.Adjustment = adjustment;
        }

        public static void AddRefund(this TransactionManager self, Refund refund)
        {
            self.Refund = refund;
        }

        public static void AddCredit(this TransactionManager self, Credit credit)
        {
            self.Credit = credit;
        }
    }
}
