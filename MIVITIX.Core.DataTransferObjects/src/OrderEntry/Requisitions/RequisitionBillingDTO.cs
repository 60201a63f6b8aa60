namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    using MIVITIX.Core.Shared.Enums;
    using global::System;

    /// <summary>
    /// Billing settings of a requisition; unlike its neighbours it does not derive from LISDTO, so
    /// it has no Id or Active.
    /// </summary>
    [Serializable]
    public class RequisitionBillingDTO
    {
        /// <summary>
        /// Gets or sets BillingType.
        /// </summary>
        public BillingType BillingType { get; set; }

        /// <summary>
        /// Gets or sets Travel Fee Type.
        /// </summary>
        public TravelFeeType TravelFeeType { get; set; }

        /// <summary>
        /// Gets or sets Prior Authorization.
        /// </summary>
        public string BillingPriorAuthorization { get; set; }

        /// <summary>
        /// Gets or sets Billing Units.
        /// </summary>
        public int BillingUnits { get; set; }
    }
}
