/*
 * A transaction row for letters and statements. LetterLevel ages it into 30-day bands relative to
 * today, and ChargeAmount and CreditAmount split AmountValue into two columns by type. The second
 * constructor builds a row from a PatientTransactionDTO, linking it to its group.
 */
using System;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class TransactionLetterDTO : TransactionDTO
    {
        private const int LevelInterval = 30;
        public DateTime ParentDate { get; set; }
        public int GroupId { get; set; }
        public BillingSendingStatus SendingStatus { get; set; }
        public decimal Balance { get; set; }

        public int LetterLevel
        {
            get
            {
                // The cutoffs are midnight today minus 30, 60, 90 and 120 days, checked oldest
                // first so the first match wins. For example, a Date 75 days back is not before
                // the 90-day or 120-day cutoffs but is before the 60-day one, giving level 2. A
                // Date exactly at the 30-day cutoff is not earlier, so it gives level 0.
                var level30 = DateTime.Today.Subtract(new TimeSpan(LevelInterval, 0, 0, 0));
                var level60 = DateTime.Today.Subtract(new TimeSpan(LevelInterval * 2, 0, 0, 0));
                var level90 = DateTime.Today.Subtract(new TimeSpan(LevelInterval * 3, 0, 0, 0));
                var level120 = DateTime.Today.Subtract(new TimeSpan(LevelInterval * 4, 0, 0, 0));

                if (Date < level120) return 4;
                if (Date < level90) return 3;
                if (Date < level60) return 2;
                if (Date < level30) return 1;

                return 0;
            }
        }

        public int? ParentId { get; set; }

        public int Sort { get; set; }

        /// <summary>
        /// Charge and Invoice types count as charges and give 0 credit. Every other type gives 0
        /// charge and a credit with the sign flipped, so an AmountValue of -25 on such a row yields
        /// a CreditAmount of 25.
        /// </summary>
        public decimal ChargeAmount => TransactionType == BillingTransactionType.Charge || TransactionType == BillingTransactionType.Invoice ? AmountValue : 0;
        public decimal CreditAmount => !(TransactionType == BillingTransactionType.Charge || TransactionType == BillingTransactionType.Invoice) ? -1 * AmountValue : 0;

        public TransactionLetterDTO()
        {
            
        }

        /// <summary>
        /// GroupId takes the parent id, or the transaction's own Id when there is none, so a parent
        /// and its children share one group. ParentDate copies the transaction's own Date.
        /// Description, Sort and Status are not copied.
        /// </summary>
        public TransactionLetterDTO(PatientTransactionDTO transaction)
        {
            Id = transaction.Id;
            GroupId = transaction.ParentTransactionId ?? transaction.Id;
            Code = transaction.Code;
            Date = transaction.Date;
            ParentDate = transaction.Date;
            TransactionType = transaction.TransactionType;
            AmountValue = transaction.AmountValue;
            Balance = transaction.Balance;
            SendingStatus = transaction.SendingStatus;
            ParentId = transaction.ParentTransactionId;
        }
    }
}
