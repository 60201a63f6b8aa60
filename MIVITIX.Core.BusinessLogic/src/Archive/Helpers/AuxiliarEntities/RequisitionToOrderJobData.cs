namespace MIVITIX.Core.BusinessLogic.Archive.Helpers.AuxiliarEntities
{
    using System;
    using System.Collections.Generic;

    using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

    /// <summary>
    /// This entity is used when the requisition is being converted to an order. 
    /// </summary>
    [Obsolete("This wont be used anymore.")]
    public class RequisitionToOrderJobData
    {
        /// <summary>
        /// Carries only the values needed while a requisition is turned into an order; every member
        /// may be left unset.
        /// </summary>
        public IEnumerable<int> AdditionalFees { get; set; }

        public DateTime? ReceivedDate { get; set; }

        public DateTime? CollectionDate { get; set; }

        public OrderInternalComment Comment { get; set; }

        public int? UserId { get; set; }
    }
}
