/*
 * Defines a clearing house with a code, a display name, a short key field and the same four
 * 15-character interchange and application identifiers found on BillingBillType.
 */
using System.ComponentModel.DataAnnotations;
using MIVITIX.Core.Domain.Data.Interfaces;

namespace MIVITIX.Core.Domain.Data.Entities.Billing
{
    public class BillingClearingHouse : LISEntity, ICoded
    {
        /// <summary>
        /// Code allows up to 80 letters, digits, dots, underscores or hyphens, but no spaces.
        /// </summary>
        [Required]
        [MaxLength(80)]
        [RegularExpression(@"^[0-9a-zA-Z._-]+$", ErrorMessage = "Code: Use (-), (_), (.), letters and numbers only please")]
        public string Code { get; set; }

        [Required]
        [MaxLength(100)]
        public string Name { get; set; }

        [MaxLength(15)]
        public string InterchangeSenderId { get; set; }

        [MaxLength(15)]
        public string InterchangeReceiverId { get; set; }

        [MaxLength(15)]
        public string ApplicationReceiverCode { get; set; }

        [MaxLength(15)]
        public string ApplicationSenderCode { get; set; }

        [MaxLength(10)]
        public string SecretKey { get; set; }

        /// <summary>
        /// Formats as the name followed by the code in parentheses; Name "Central" and Code "C1"
        /// give "Central (C1)".
        /// </summary>
        public override string ToString()
        {
            return $"{Name} ({Code})";
        }
    }
}
