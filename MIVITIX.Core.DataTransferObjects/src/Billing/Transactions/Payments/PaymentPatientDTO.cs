/*
 * Holds one patient invoice row for a patient payment: patient data, billed and paid amounts,
 * credits, an address and the payment details. Only NetBalance is derived; Balance and every other
 * amount are stored as the caller sets them.
 */
using MIVITIX.Core.Shared.Enums.Transactions;
using MIVITIX.Core.Shared.Enums.Transactions.Payments;
using System;

namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    public class PaymentPatientDTO : LISDTO
    {
        public string Code { get; set; }

        public int PatientId { get; set; }

        public DateTime InvoiceDate { get; set; }

        public string FirstName { get; set; }

        public string LastName { get; set; }

        public DateTime? BirthDate { get; set; }

        public decimal Billed { get; set; }

        public decimal TotalPayment { get; set; }

        public decimal AppliedPayment { get; set; }

        public decimal Payment { get; set; }

        public decimal Adjusted { get; set; }

        public decimal Adjustment { get; set; }

        public decimal AppliedCredit { get; set; }

        public decimal Credit { get; set; }

        public decimal HiddenCredit { get; set; }

        public decimal AvailableCredit { get; set; }

        public decimal Overpay { get; set; }

        /// <summary>
        /// Subtracts adjustments, payments and credits from Billed and floors the result at 0.
        /// TotalPayment, HiddenCredit, AvailableCredit and Overpay are not part of it. Example:
        /// Billed 200, Adjusted 50, Adjustment 10, Payment 40, AppliedPayment 30, AppliedCredit 20
        /// and Credit 10 give 40.
        /// </summary>
        public decimal NetBalance
        {
            get
            {
                 var result =  Billed - Adjusted - Adjustment - Payment - AppliedPayment - AppliedCredit - Credit ;
                 return result < 0 ? 0 : result;
            }
        }

        /// <summary>
        /// Stored independently of NetBalance, and nothing in this class keeps the two equal.
        /// </summary>
        public decimal Balance { get; set; }

        public string Address { get; set; }

        public int? CountryId { get; set; }

        public int? StateId { get; set; }

        public int? CityId { get; set; }

        public int? ZipCodeId { get; set; }

        public string ZipCodeExtra { get; set; }

        public PaymentInfoDTO PaymentMethod { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string AccountOwner { get; set; }
        public int Amount { get; set; }
        public bool PaymentIdSpecified { get; set; }
        public int? ReceivableId { get; set; }
        public int TransactionId { get; set; }
    }
}
