/*
 * An internal comment attached to a patient. It is built from its entity by copying the shared
 * comment fields plus PatientId.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {
    public class PatientInternalCommentDTO : InternalCommentDTO {
        public int PatientId { get; set; }

        #region Constructors

        public PatientInternalCommentDTO() { }

        /// <summary>
        /// A one-to-one copy. EmployeeName is left null for the caller to fill.
        /// </summary>
        public PatientInternalCommentDTO(PatientInternalComment p) {
            this.Id = p.Id;
            this.PatientId = p.PatientId;
            this.Text = p.Text;
            this.Date = p.Date;
            this.EmployeeId = p.EmployeeId;
            this.OtherUser = p.OtherUser;
            this.Origin = p.Origin;
            this.Active = p.Active;
        }

        #endregion Constructors
    }
}
