namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    using global::System;

    /// <summary>
    /// Marked serializable so it can go through binary serialization.
    /// </summary>
    [Serializable]
    public class M2MBillingInformationOrderDTO : LISDTO
    {
        public int OrderId { get; set; }

        public int BillingInformationId { get; set; }

        public int BillTypeId { get; set; }

        /// <summary>
        /// Order of this billing link among the order's billing entries.
        /// </summary>
        public int Position { get; set; }

        public int? PayerId { get; set; }

        /// <summary>
        /// Determines whether the object binds the same billing information to the same order
        /// </summary>
        /// <param name="obj">Object to compare with this DTO</param>
        /// <returns>true if is the same, false if its not</returns>
        public override bool Equals(object obj)
        {
            // Equal when order and billing information match; BillTypeId, Position, PayerId and Id
            // are ignored.
            var binding = obj as M2MBillingInformationOrderDTO;
            // GetHashCode is not overridden to match, so hashed sets and dictionaries may not
            // treat equal links as one.
            return binding != null && binding.BillingInformationId == this.BillingInformationId && binding.OrderId == this.OrderId;
        }
    }
}
