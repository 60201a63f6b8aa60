/*
 * Base transaction row for billing reports, with a date, type, code, amount, description and
 * parent id, plus an upper-cased type name and a local short date computed on each read.
 * PatientTransactionDTO and TransactionLetterDTO extend it.
 */
using System;
using MIVITIX.Core.Shared.Enums.Transactions;

namespace MIVITIX.Core.DataTransferObjects.Billing.Reports
{
    public class TransactionDTO : LISDTO
    {
        public DateTime Date { get; set; }

        public BillingTransactionType TransactionType { get; set; }
        public string Code { get; set; }
        public decimal AmountValue { get; set; }
        public string Description { get; set; }
        public int ParentTransactionId { get; set; }

        public string TransactionTypeFormatted
        {
            get
            {
                var typeName = Enum.GetName(typeof (BillingTransactionType), TransactionType);
                // The null-conditional covers GetName returning null for an undefined enum value,
                // in which case the property is null.
                return typeName?.ToUpperInvariant();
            }
        }

        public string DateFormatted =>  Date.ToLocalTime().ToShortDateString();
    }
}
