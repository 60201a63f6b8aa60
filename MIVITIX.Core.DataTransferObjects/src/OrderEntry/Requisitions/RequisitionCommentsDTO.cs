namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Requisitions
{
    using MIVITIX.Core.DataTransferObjects.Common.Comments;
    using global::System;
    using global::System.Collections.Generic;

    /// <summary>
    /// Groups the comment fields of a requisition; it does not derive from LISDTO either and is
    /// carried as part of another object.
    /// </summary>
    [Serializable]
    public class RequisitionCommentsDTO
    {
        /// <summary>
        /// Gets or sets ReportComments.
        /// </summary>
        public string ReportComments { get; set; }

        /// <summary>
        /// Gets or sets RequisitionComments.
        /// </summary>
        public string RequisitionComments { get; set; }

        /// <summary>
        /// Gets or sets RefLabRequisitionComments.
        /// </summary>
        public string RefLabRequisitionComments { get; set; }

        /// <summary>
        /// Gets or sets AlertComments.
        /// </summary>
        public string AlertComments { get; set; }

        /// <summary>
        /// Gets or sets RequisitionInternalComments.
        /// </summary>
        public IList<RequisitionInternalCommentDTO> RequisitionInternalComments { get; set; }
    }
}
