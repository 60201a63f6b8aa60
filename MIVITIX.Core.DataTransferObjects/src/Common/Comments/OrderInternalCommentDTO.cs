/*
 * An internal comment attached to an order. It is built from its entity by copying the shared
 * comment fields plus OrderId.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    /// <summary>
    /// Repeated here because the base class's SerializableAttribute does not pass down to
    /// subclasses.
    /// </summary>
    [Serializable]
    public class OrderInternalCommentDTO : InternalCommentDTO
    {
        public int OrderId { get; set; }

        #region Constructors

        public OrderInternalCommentDTO() { }

        /// <summary>
        /// Copies the shared fields and OrderId. EmployeeName and every property declared below
        /// this constructor keep their defaults.
        /// </summary>
        public OrderInternalCommentDTO(OrderInternalComment o) {
            this.Id = o.Id;
            this.OrderId = o.OrderId;
            this.Text = o.Text;
            this.Date = o.Date;
            this.EmployeeId = o.EmployeeId;
            this.OtherUser = o.OtherUser;
            this.Origin = o.Origin;
            this.Active = o.Active;
        }

        #endregion Constructors

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public string Color { get; set; }
        public DateTime? CreateDate { get; set; }
        public string CreatedBy { get; set; }
        public int InternalCommentTypeId { get; set; }
        public bool IsPrintOnMainBarcodeLabel { get; set; }
        public bool IsPrintOnSubSampleBarcodeLabel { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifyDate { get; set; }
        public int RequisitionId { get; set; }
    }
}
