/*
 * Presents an archived credit to the shared transaction base and moves amounts between its
 * Available and Used balances. The details and the transaction text are only produced for credits
 * of type Used, and other types give empty strings.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;
using System.Linq;

namespace MIVITIX.Core.BusinessLogic.Archive
{
    [System.Obsolete("This wont be used anymore.")]
    public class CreditBusinessObject : TransactionBusinessObject
    {
        private Credit _credit;

        public CreditBusinessObject(Credit credit)
            : base(credit)
        {
            _credit = credit;
        }

        public override int GetInnerDetailsCount()
        {
            return _credit.UsedFromTransactionManagers.Count(t => t.CreditValue > 0);
        }

        public override string GetDetails()
        {
            if (_credit.Type != CreditType.Used)
            {
                return "";
            }

            string detailsText = "Invoice ID               Credit";

            foreach (TransactionManager item in _credit.UsedFromTransactionManagers.Where(t => t.CreditValue > 0))
            {
                string invoiceCode = item.Invoice.Code;
                // Values are shown negated, so a CreditValue of 25 appears as -25.
                decimal creditValue = -item.CreditValue;
                detailsText += string.Format("\n{0}    {1}", invoiceCode, creditValue);
            }

            return detailsText;
        }

        public override string GetTransactionDetailsText(int count)
        {
            // It has no sense to show "For x Credits ..." if the credit is not used
            if (_credit.Type != CreditType.Used)
            {
                return "";
            }

            return base.GetTransactionDetailsText(count);
        }

        /// <summary>
        /// Undoes UseCredit for the same amount: with Available 80 and Used 20, reverting 20 gives
        /// 100 and 0.
        /// </summary>
        public void RevertUse(decimal amount)
        {
            _credit.Used -= amount;
            _credit.Available += amount;
        }

        /// <summary>
        /// Moves the amount from Available to Used and keeps their sum unchanged: with Available
        /// 100 and Used 0, using 20 gives 80 and 20.
        /// </summary>
        public void UseCredit(decimal amount)
        {
            _credit.Available -= amount;
            _credit.Used += amount;
        }
    }
}
