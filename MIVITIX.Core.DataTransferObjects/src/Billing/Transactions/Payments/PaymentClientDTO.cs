/*
 * A client's invoice as seen during payment: billed amount, payments, adjustments and credits, the
 * client's address ids and a payment method. NetBalance is derived from the money fields.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions.Payments
{
    using global::System;

    public class PaymentClientDTO : LISDTO
    {
        public string Code { get; set; }

        public int ClientId { get; set; }

        public string ClientName { get; set; }

        public DateTime InvoiceDate { get; set; }

        public decimal Billed { get; set; }

        public decimal TotalPayment { get; set; }

        public decimal AppliedPayment { get; set; }

        public decimal Payment { get; set; }

        public decimal Adjusted { get; set; }

        public decimal Adjustment { get; set; }

        public decimal AppliedCredit { get; set; }

        public decimal AvailableCredit { get; set; }

        public decimal Credit { get; set; }

        public decimal HiddenCredit { get; set; }

        public decimal Overpay { get; set; }

        public decimal Balance { get; set; }

        /// <summary>
        /// Subtracts Adjusted, Adjustment, Payment, AppliedPayment, AppliedCredit and Credit from
        /// Billed and floors the result at 0; TotalPayment, AvailableCredit, HiddenCredit, Overpay
        /// and Balance are not used. For example, Billed 100, Adjusted 10, Payment 20 and
        /// AppliedCredit 15 with the rest at 0 gives 55; if the subtractions reached -30, the
        /// property would report 0.
        /// </summary>
        public decimal NetBalance
        {
            get
            {
                var result = this.Billed - this.Adjusted - this.Adjustment - this.Payment - this.AppliedPayment - this.AppliedCredit - this.Credit;

                return result < 0 ? 0 : result;
            }
        }

        public string Address { get; set; }

        public int? CountryId { get; set; }

        public int? StateId { get; set; }

        public int? CityId { get; set; }

        public int? ZipCodeId { get; set; }

        public string ZipCodeExtra { get; set; }

        public PaymentInfoDTO PaymentMethod { get; set; }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int VisitID { get; set; }
    }
}
