using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using System.Text.RegularExpressions;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    /// <summary>
    /// Retired payment transaction holding check and card details alongside its comments and
    /// managers.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class Payment : Transaction
    {
        /// <summary>
        /// Collections start empty so new payments can be appended to without null checks.
        /// </summary>
        public Payment()
        {
            this.InternalComments = new List<PaymentInternalComment>();
            this.TransactionManagers = new List<TransactionManager>();
        }

        public virtual ICollection<PaymentInternalComment> InternalComments { get; set; }
        public virtual ICollection<TransactionManager> TransactionManagers { get; set; }
        public PaymentMethods Method { get; set; }
        [MaxLength(50)]
        public string CheckNumber { get; set; }
        /// <summary>
        /// Check fields apply when Method is a check, and card fields apply otherwise. Nothing here
        /// enforces which set is filled.
        /// </summary>
        public DateTime? CheckDateTime { get; set; }
        [MaxLength(100)]
        public string CreditCardHolder { get; set; }
        private string creditCardNumber;
        /// <summary>
        /// Only the last four digits are kept, masked as the client and patient payments store
        /// them; every reader shows only those four digits.
        /// </summary>
        [MaxLength(50)]
        public string CreditCardNumber
        {
            get { return this.creditCardNumber; }
            set
            {
                this.creditCardNumber = value == null || value.Length <= 4 ? value :
                    Regex.Replace(value.Substring(0, value.Length - 4), @"\d", "*") + value.Substring(value.Length - 4);
            }
        }
        public CreditCardType CreditCardType { get; set; }
        /// <summary>
        /// The card security code is not kept, so none is stored.
        /// </summary>
        [MaxLength(50)]
        public string SecurityCode { get { return null; } set { } }
        public DateTime? ExpirationDate { get; set; }
    }
}
