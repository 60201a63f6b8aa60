/*
 * An internal comment attached to a client. It is built from a client billing comment entity by
 * copying the shared comment fields plus ClientId.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {

    public class ClientInternalCommentDTO : InternalCommentDTO {
        public int ClientId { get; set; }

        #region Constructors

        public ClientInternalCommentDTO() { }

        /// <summary>
        /// Copies each field directly. EmployeeName is not set here, so it stays null until a
        /// caller fills it.
        /// </summary>
        public ClientInternalCommentDTO(ClientBillingComment c) {
            this.Id = c.Id;
            this.ClientId = c.ClientId;
            this.Text = c.Text;
            this.Date = c.Date;
            this.EmployeeId = c.EmployeeId;
            this.OtherUser = c.OtherUser;
            this.Origin = c.Origin;
            this.Active = c.Active;
        }

        #endregion Constructors
    }
}
