/*
 * A document row for order and requisition views, with size and flags telling which record type it
 * is attached to.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Documents;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Documents {
    public class DocumentOrderRequisitionDTO : LISDTO {
        public string Name { get; set; }
        public long Size { get; set; }
        public DateTime CreationDate { get; set; }
        public int? CreatedById { get; set; }
        public bool IsPatient { get; set; }
        public bool IsOrder { get; set; }
        public bool IsRequisition { get; set; }

        #region Constructors

        public DocumentOrderRequisitionDTO() { }

        /// <summary>
        /// Copies only Id, Name, Size, CreationDate and Active. CreatedById stays null and the
        /// three Is flags stay false unless the caller sets them.
        /// </summary>
        public DocumentOrderRequisitionDTO(Document e) {
            this.Id = e.Id;
            this.Name = e.Name;
            this.Size = e.Size;
            this.CreationDate = e.CreationDate;
            this.Active = e.Active;
        }

        #endregion Constructors
    }

}
