namespace MIVITIX.Core.Domain.Data.Entities.Archive
{
    using global::System;

    /// <summary>
    /// Links an approved online payment to the invoice it pays.
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class ApprovedPayment : LISEntity
    {
        public int OnlinePaymentId { get; set; }
        public virtual OnlinePayment OnlinePayment { get; set; }

        public int InvoiceId { get; set; }
        public virtual InvoiceBase Invoice { get; set; }
        public decimal ApprovedPaymentValue { get; set; }
    }
}
