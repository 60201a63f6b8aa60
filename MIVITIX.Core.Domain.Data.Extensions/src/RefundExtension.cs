/*
 * Summarises a refund for display. A credit refund is measured by its credited amount and its
 * credit refund lines. A payment refund is measured by the refund values of its transaction
 * managers. The count, caption and details methods each pick their source by refund type. In the
 * details text, only entries with a positive amount appear, one per line under a fixed header.
 */
namespace MIVITIX.Core.Domain.Data.Extensions
{
    using System;
    using System.Linq;
    using Entities.Archive;

    using MIVITIX.Core.Shared.Enums;

    public static class RefundExtensioncs
    {
        public static decimal Amount(this Refund self)
        {
            if (self.RefundType == RefundType.CreditRefund)
            {
                return self.CreditRefunded;
            }

            // Sums the refund value of every transaction manager. A missing collection gives 0.
            return self.TransactionManagers?.Sum(t => t.RefundValue) ?? 0;
        }

        public static int GetInnerDetailsCount(this Refund self)
        {
            // Any type other than PaymentRefund counts credit refund lines. Only positive amounts
            // are counted, matching the rows that GetDetails lists.
            if (self.RefundType != RefundType.PaymentRefund)
            {
                return self.CreditRefunds.Count(t => t.Amount > 0);
            }

            return self.TransactionManagers.Count(t => t.RefundValue > 0);
        }

        public static string GetTransactionDetailsText(this Refund self, int count)
        {
            // For example, a payment refund with count 3 gives "For 3 Invoices", and count 1 gives
            // "For 1 Invoice".
            var type = self.RefundType == RefundType.PaymentRefund ? "Invoice" : "Credit";

            if (count == 1)
            {
                return $"For {count} {type}";
            }

            return $"For {count} {type}s";
        }

        public static string GetDetails(this Refund self)
        {
            if (self.RefundType != RefundType.PaymentRefund)
            {
                return GetCreditRefundDetails(self);
            }

            return GetPaymentRefundDetails(self);
        }

        private static string GetCreditRefundDetails(this Refund self)
        {
            var result = "Credit ID               Refund";

            // Credit rows are sorted by credit code. Each row is the code and amount separated by
            // four spaces.
            var elements = self.CreditRefunds.Where(t => t.Amount > 0)
                .Select(t => new { t.Credit.Code, t.Amount })
                .OrderBy(t => t.Code);

            foreach (var element in elements)
            {
                var row = $"\n{element.Code}    {element.Amount}";
                result += row;
            }

            return result;
        }

        private static string GetPaymentRefundDetails(this Refund self)
        {
            var result = "Invoice ID               Refund";

            // Invoice rows keep the order of the transaction managers; they are not sorted like
            // the credit rows.
            var elements = self.TransactionManagers.Where(t => t.RefundValue > 0)
                .Select(t => new { Code = t.Invoice.Code, t.RefundValue });

            foreach (var element in elements)
            {
                var row = $"\n{element.Code}    {element.RefundValue}";
                result += row;
            }

            return result;
        }
    }
}
