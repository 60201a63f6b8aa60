namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    using global::System;
    using MIVITIX.Core.Shared.Enums;

    /// <summary>
    /// Marked serializable so it can go through binary serialization.
    /// </summary>
    [Serializable]
    public class M2MBillingAdditionalFeeOrderDTO : LISDTO
    {
        /// <summary>
        /// Display code and name of the additional fee on the order.
        /// </summary>
        public string Code { get; set; }
        public string Name { get; set; }
        public int OrderId { get; set; }

        /// <summary>
        /// Gets or sets the id of the bill charges
        /// </summary>
        public int AdditionalFeeId { get; set; }

        /// <summary>
        /// Gets or sets to know if the charge is in an invoice
        /// </summary>
        public bool IncludedInInvoice { get; set; }

        /// <summary>
        /// Gets or sets the status for the other charges process.
        /// </summary>
        public BillChargeStatus BillingLevel { get; set; }
    }
}
