using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    /// <summary>
    /// Internal comment attached to an order.
    /// </summary>
    [Serializable]
    public class OrderInternalCommentDTO : InternalCommentDTO
    {
        public int OrderId { get; set; }

        #region Constructors

        public OrderInternalCommentDTO() { }

        /// <summary>
        /// Copies every stored field except EmployeeName, which stays null.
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
    }
}
