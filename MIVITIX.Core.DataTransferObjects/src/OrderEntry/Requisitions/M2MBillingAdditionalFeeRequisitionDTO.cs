namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// Links a billing additional fee to a requisition, many to many, with its billing level and
    /// whether it went onto an invoice.
    /// </summary>
    [Serializable]
    public class M2MBillingAdditionalFeeRequisitionDTO : LISDTO
    {
        /// <summary>
        /// Gets or sets Code.
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Gets or sets Name.
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Gets or sets RequisitionId.
        /// </summary>
        public int RequisitionId { get; set; }

        /// <summary>
        /// Gets or sets AdditionalFeeId.
        /// </summary>
        public int AdditionalFeeId { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether IncludedInInvoice.
        /// </summary>
        public bool IncludedInInvoice { get; set; }

        /// <summary>
        /// Gets or sets Billing Level.
        /// </summary>
        public BillChargeStatus BillingLevel { get; set; }
    }
}
