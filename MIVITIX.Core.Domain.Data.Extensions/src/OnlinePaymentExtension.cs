/*
 * Produces display text for an online payment's card number, hiding all but a short tail unless
 * the payment is pending.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Extensions
{
    public static class OnlinePaymentExtension
    {
        public static string FormattedCreditCardNumber(this OnlinePayment self)
        {
            if (string.IsNullOrEmpty(self.CreditCard.CreditCardNumber)) return "";
            // Pending payments show the stored number as is; any other status gets the mask.
            return self.Status == OnlinePaymentStatus.Pending ? self.CreditCard.CreditCardNumber : GetMask(self.CreditCard.CreditCardNumber);
        }

        public static string NumberMask(this OnlinePayment self)
        {
            if (string.IsNullOrEmpty(self.CreditCard.CreditCardNumber)) return "";
            // A number already holding an asterisk counts as masked and is returned unchanged.
            if (self.CreditCard.CreditCardNumber.Contains("*")) return self.CreditCard.CreditCardNumber;

            return GetMask(self.CreditCard.CreditCardNumber);
        }

        private static string GetMask(string number)
        {
            // Keeps at most four trailing characters and at most half the length; a 16-character
            // number keeps 4 and gets 13 asterisks, as the mask starts with one.
            var last4Digits = number.Substring(number.Length - System.Math.Min(4, number.Length / 2), System.Math.Min(4, number.Length / 2));
            var asterixLength = number.Length - last4Digits.Length;

            string maskValue = "*";

            for (int i = 0; i < asterixLength; i++)
            {
                maskValue += "*";
            }
            maskValue += last4Digits;
            return maskValue;
        }
    }
}
