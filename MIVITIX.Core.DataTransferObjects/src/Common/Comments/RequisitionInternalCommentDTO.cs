/*
 * Carries one requisition's internal comment as a serializable object, either built empty for
 * callers to fill or copied field by field from the stored RequisitionInternalComment entity.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Comments {
    
    /// <summary>
    /// Internal comment attached to a requisition.
    /// </summary>
    [Serializable]
    public class RequisitionInternalCommentDTO : InternalCommentDTO
    {
        /// <summary>
        /// Identifies the owning requisition; the copy constructor takes it from the entity, unlike
        /// OrderId below, which it leaves at 0.
        /// </summary>
        public int RequisitionId { get; set; }

        #region Constructors

        /// <summary>
        /// Leaves this class's properties at their defaults, so callers assign every value
        /// themselves.
        /// </summary>
        public RequisitionInternalCommentDTO() { }

        /// <summary>
        /// Copies every stored field except EmployeeName, which stays null.
        /// </summary>
        public RequisitionInternalCommentDTO(RequisitionInternalComment o) {
            // A null entity throws NullReferenceException on this first read, before any field is
            // set.
            this.Id = o.Id;
            this.RequisitionId = o.RequisitionId;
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
        public DateTime? CreationDate { get; set; }
        public int InternalCommentTypeId { get; set; }
        public bool IsPrintOnMainBarcodeLabel { get; set; }
        public bool IsPrintOnSubSampleBarcodeLabel { get; set; }
        public bool IsRead { get; set; }
        public string ModifiedBy { get; set; }
        public DateTime? ModifyDate { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// Separate from Id: the copy constructor sets only Id, so this stays 0.
        /// </summary>
        public int RequisitionInternalCommentId { get; set; }
        public string UserComment { get; set; }
    }
}
