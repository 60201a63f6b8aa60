/*
 * Builds an aging statement for one payer from TransactionLetterDTO rows. Every amount property
 * keeps only Charge or Invoice transactions with a positive Balance and sums their balances. The
 * bucket properties also filter on LetterLevel, which each row recomputes from its Date against
 * today's date on every read, so the same data gives different buckets on different days.
 * Transactions is not initialized and must be set before any amount is read.
 */
using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class StatementDTO : LISDTO
    {
        public string PayerName { get; set; }
        public string PayerAddress { get; set; }
        public int PayerId { get; set; }
        public string PayerCityName { get; set; }
        public string PayerState { get; set; }
        public string PayerZipCode { get; set; }
        public string SecretCode { get; set; }

        public ICollection<TransactionLetterDTO> Transactions { get; set; }

        /// <summary>
        /// Built from the payer's city, state and ZIP in "City,ST ZIP" form.
        /// </summary>
        public string PatientAddressLineTwo => PayerCityName + "," + PayerState + " " + PayerZipCode;

        /// <summary>
        /// Level 1 means Date is earlier than today minus 30 days but not earlier than today minus
        /// 60. For example, an Invoice with balance 50 at level 1 counts, while a level-1 Charge
        /// with balance 0 or a payment-type row does not.
        /// </summary>
        public decimal AmountDue30Days
        {
            get
            {
                return Transactions
                    .Where(t => (t.TransactionType == BillingTransactionType.Charge || t.TransactionType == BillingTransactionType.Invoice) &&
                        t.LetterLevel == 1 && t.Balance > 0)
                    .Sum(t => t.Balance);
            }
        }

        /// <summary>
        /// Level 2 covers dates from 60 up to 90 days before today.
        /// </summary>
        public decimal AmountDue60Days
        {
            get
            {
                return Transactions
                    .Where(t => (t.TransactionType == BillingTransactionType.Charge || t.TransactionType == BillingTransactionType.Invoice) &&
                        t.LetterLevel == 2 && t.Balance > 0)
                    .Sum(t => t.Balance);
            }
        }

        /// <summary>
        /// Level 3 covers dates from 90 up to 120 days before today.
        /// </summary>
        public decimal AmountDue90Days
        {
            get
            {
                return Transactions
                    .Where(t => (t.TransactionType == BillingTransactionType.Charge || t.TransactionType == BillingTransactionType.Invoice) &&
                        t.LetterLevel == 3 && t.Balance > 0)
                    .Sum(t => t.Balance);
            }
        }

        /// <summary>
        /// Level 4 is every date earlier than today minus 120 days, with no upper age limit.
        /// </summary>
        public decimal AmountDue120Days
        {
            get
            {
                return Transactions
                    .Where(t => (t.TransactionType == BillingTransactionType.Charge || t.TransactionType == BillingTransactionType.Invoice) &&
                        t.LetterLevel == 4 && t.Balance > 0)
                    .Sum(t => t.Balance);
            }
        }

        /// <summary>
        /// Level 0 is any Date on or after today minus 30 days, including future dates.
        /// </summary>
        public decimal AmountCurrentDays
        {
            get
            {
                return Transactions
                    .Where(t => (t.TransactionType == BillingTransactionType.Charge || t.TransactionType == BillingTransactionType.Invoice) &&
                        t.LetterLevel == 0 && t.Balance > 0)
                    .Sum(t => t.Balance);
            }
        }

        /// <summary>
        /// No level filter is applied; since each row has exactly one level from 0 to 4, this
        /// equals the sum of the five buckets read at the same moment. For example, 100 current
        /// plus 40 at level 2 gives 140.
        /// </summary>
        public decimal BalanceTotal
        {
            get
            {
                return Transactions
                    .Where(t => (t.TransactionType == BillingTransactionType.Charge
                        || t.TransactionType == BillingTransactionType.Invoice)
                            && t.Balance > 0)
                    .Sum(t => t.Balance);
            }
        }
    }
}
