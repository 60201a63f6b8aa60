/*
 * Presents an archived refund to the shared transaction base and branches on RefundType. Payment
 * refunds read per-invoice refund values from the transaction managers, while other types read the
 * credit refund rows keyed by credit code. Amount, the detail count, the transaction text and the
 * detail text each choose their source this way.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [System.Obsolete("This wont be used anymore.")]
    public class RefundBusinessObject : TransactionBusinessObject
    {
        private Refund _refund;

        public RefundBusinessObject(Refund refund)
            : base(refund)
        {
            _refund = refund;
        }

        public override decimal Amount
        {
            get
            {
                // Credit refunds report the stored CreditRefunded total, and every other type sums
                // RefundValue, giving 0 when the managers collection is null.
                if (_refund.RefundType == RefundType.Credit)
                {
                    return _refund.CreditRefunded;
                }

                return _refund.TransactionManagers?.Sum(t => t.RefundValue) ?? 0;
            }
        }

        public override int GetInnerDetailsCount()
        {
            // Amount only treats Credit specially, but here and in GetDetails every type other
            // than Payment uses the credit refund rows.
            if (_refund.RefundType != RefundType.Payment)
            {
                return _refund.CreditRefunds.Count(t => t.Amount > 0);
            }

            return _refund.TransactionManagers.Count(t => t.RefundValue > 0);
        }

        public override string GetTransactionDetailsText(int count)
        {
            // Builds "For 3 " followed by the word that Pluralize returns for Invoice or Credit
            // with that count.
            string transactionType = _refund.RefundType == RefundType.Payment ? "Invoice" : "Credit";

            return string.Format("For {0} {1}", count, transactionType.Pluralize(count));
        }

        public override string GetDetails()
        {
            if (_refund.RefundType != RefundType.Payment)
            {
                return GetCreditRefundDetails();
            }
            else
            {
                return GetPaymentRefundDetails();
            }
        }

        private string GetCreditRefundDetails()
        {
            string detailsText = "Credit ID               Refund";

            // Rows with a positive amount are projected to a code and an amount and sorted by
            // credit code. Rows are not merged, so a credit refunded twice appears twice.
            var creditRefundGroups = _refund.CreditRefunds.Where(t => t.Amount > 0)
                                                                      .Select(t => new { Code = t.Credit.Code, Amount = t.Amount })
                                                                      .OrderBy(t => t.Code);
            foreach (var item in creditRefundGroups)
            {
                string creditCode = item.Code;
                decimal amount = item.Amount;
                detailsText += string.Format("\n{0}    {1}", creditCode, amount);
            }

            return detailsText;
        }

        private string GetPaymentRefundDetails()
        {
            string detailsText = "Invoice ID               Refund";

            foreach (TransactionManager item in _refund.TransactionManagers.Where(t => t.RefundValue > 0))
            {
                string invoiceCode = item.Invoice.Code;
                decimal refundValue = item.RefundValue;
                detailsText += string.Format("\n{0}    {1}", invoiceCode, refundValue);
            }

            return detailsText;
        }
    }
}
