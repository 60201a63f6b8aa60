/*
 * A refund transaction with a RefundType, the credit amount refunded, a comment, and collections
 * of internal comments, transaction managers and CreditRefund rows.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    [Obsolete("This wont be used anymore.")]
    public class Refund : Transaction
    {
        /// <summary>
        /// All three collections start as empty lists, so items can be added without null checks.
        /// </summary>
        public Refund()
        {
            this.InternalComments = new List<RefundInternalComment>();
            this.TransactionManagers = new List<TransactionManager>();
            this.CreditRefunds = new List<CreditRefund>();
        }
        public RefundType RefundType { get; set; }
        public decimal CreditRefunded { get; set; }
        public virtual ICollection<RefundInternalComment> InternalComments { get; set; }
        public virtual ICollection<TransactionManager> TransactionManagers { get; set; }
        public virtual ICollection<CreditRefund> CreditRefunds { get; set; }
        public string Comment { get; set; }
    }
}
