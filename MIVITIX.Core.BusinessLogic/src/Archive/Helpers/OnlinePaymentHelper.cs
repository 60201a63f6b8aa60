/*
 * Masks a stored card number in place so that only its last few digits stay visible.
 */
using MIVITIX.Core.Domain.Data.Entities.Archive;
using System;

namespace MIVITIX.Core.BusinessLogic.Archive.Helpers
{
    [Obsolete("This wont be used anymore.")]
    public static class OnlinePaymentHelper
    {
        public static void RemoveCreditCard(OnlinePayment self)
        {
            // Empty numbers and numbers already holding "*" are left alone, so calling this twice
            // does not mask again.
            if (string.IsNullOrEmpty(self.CreditCard.CreditCardNumber) || self.CreditCard.CreditCardNumber.Contains("*"))
                return;

            self.CreditCard.CreditCardNumber = GetMask(self.CreditCard.CreditCardNumber);
        }

        /// <summary>
        /// Keeps up to four trailing characters but never more than half the length. For example,
        /// "12345678" keeps "5678" behind four stars, and "123456" keeps "456" behind three.
        /// </summary>
        private static string GetMask(string number)
        {
            var tail = number.Substring(number.Length - Math.Min(4, number.Length / 2));

            var starsNumber = number.Length - tail.Length;

            var stars = string.Empty;

            for (var i = 0; i < starsNumber; i++)
            {
                stars += "*";
            }

            return stars + tail;
        }
    }
}
