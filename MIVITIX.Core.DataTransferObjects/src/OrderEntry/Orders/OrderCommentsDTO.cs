/*
 * Groups an order's free-text comments (report, requisition, reference-lab requisition and alert)
 * with its list of internal comment objects, for serialized transfer with no logic of its own.
 */
using System;
using System.Collections.Generic;
using MIVITIX.Core.DataTransferObjects.Common.Comments;

namespace MIVITIX.Core.DataTransferObjects.OrderEntry.Orders
{
    [Serializable]
    public class OrderCommentsDTO
    {
        #region Properties

        public string ReportComments { get; set; }
        public string RequisitionComments { get; set; }
        public string RefLabRequisitionComments { get; set; }
        public string AlertComments { get; set; }
        public IList<OrderInternalCommentDTO> OrderInternalComments { get; set; }

        #endregion
    }
}
