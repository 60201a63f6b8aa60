/*
 * Processed online payment details rendered into the payment notification.
 */
namespace MIVITIX.LIS.Messaging.Email.Render.ViewModel
{
    public class OnlinePaymentViewModel
    {
        public string Name { get; set; }

        public string OnlinePaymentNumber { get; set; }

        public decimal OriginalPayment { get; set; }

        public string CreditCardType { get; set; }

        public string CreditCardNumber { get; set; }

        /// <summary>
        /// The renderer ignores this and uses its labName argument instead.
        /// </summary>
        public string LabName { get; set; }
    }
}
