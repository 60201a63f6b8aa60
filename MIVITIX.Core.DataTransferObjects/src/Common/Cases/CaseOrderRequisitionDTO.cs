/*
 * Gives a compact case row for order and requisition views. It flattens the assignee's name and
 * the client's name from navigation properties.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
using MIVITIX.Core.Shared.Enums;
using System;

namespace MIVITIX.Core.DataTransferObjects.Common.Cases {

    public class CaseOrderRequisitionDTO : LISDTO {
        public string Code { get; set; }
        public CaseStatus Status { get; set; }
        public CasePriority Priority { get; set; }
        public string LastName { get; set; }
        public string FirstName { get; set; }
        public DateTime CreationDate { get; set; }
        public string Client { get; set; }
        public string Subject { get; set; }
        public int AssigneeId { get; set; }
        public int? CreatedById { get; set; }

        #region Constructors

        public CaseOrderRequisitionDTO() { }

        /// <summary>
        /// Uses ?. on Assignee and Client, so a case without those loaded yields null names instead
        /// of throwing. AssigneeId is still copied from the foreign key itself.
        /// </summary>
        public CaseOrderRequisitionDTO(Case c) {
            this.Id = c.Id;
            this.Active = c.Active;
            this.Code = c.Code;
            this.Status = c.Status;
            this.Priority = c.Priority;
            this.LastName = c.Assignee?.LastName;
            this.FirstName = c.Assignee?.FirstName;
            this.CreationDate = c.CreationDate;
            this.Client = c.Client?.Name;
            this.Subject = c.Subject;
            this.AssigneeId = c.AssigneeId;
            this.CreatedById = c.CreatedById;
        }

        #endregion Constructors
    }
}
