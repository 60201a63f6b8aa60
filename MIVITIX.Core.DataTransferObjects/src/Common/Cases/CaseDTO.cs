/*
 * Carries a full support case: subject, status, priority, assignee and creator details, contact
 * fields, hold flags and internal comments. The linked entities are reduced to lists of integer
 * Ids. The stored timestamps are paired with computed local-time views.
 */
using MIVITIX.Core.DataTransferObjects.Common.Comments;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;

namespace MIVITIX.Core.DataTransferObjects.Common.Cases {

    public class CaseDTO : LISDTO {
        public string Code { get; set; }
        public string Subject { get; set; }
        public string Description { get; set; }
        public DateTime CreationDate { get; set; }
        /// <summary>
        /// Converts on every read. A value whose Kind is Unspecified is treated as UTC, and one
        /// already marked Local comes back unchanged.
        /// </summary>
        public DateTime CreationDateLocal => this.CreationDate.ToLocalTime();
        public DateTime UpdatedDate { get; set; }
        public DateTime UpdatedDateLocal => this.UpdatedDate.ToLocalTime();
        public CasePriority Priority { get; set; }
        public CaseStatus Status { get; set; }

        /// <summary>
        /// Not nullable, unlike CreatedById, so a case always carries an assignee Id, and 0 means
        /// it was never set.
        /// </summary>
        public int AssigneeId { get;  set; }
        public string AssigneeLastName { get; set; }
        public string AssigneeFirstName { get; set; }
        public int? CreatedById { get; set; }
        public string CreatedByName { get; set; }
        public int? ClientId { get; set; }
        public string ClientName { get; set; }
        public int? CaseCategoryId { get; set; }
        public int? CaseSubcategoryId { get; set; }
        public string CallerName { get; set; }
        public string Phone { get; set; }
        public string Fax { get; set; }
        public string Email { get; set; }
        public string OthersPhones { get; set; }
        public bool HoldResult { get; set; }
        public bool HoldBilling { get; set; }
        public IEnumerable<InternalCommentDTO> InternalComments { get; set; }

        /// <summary>
        /// These lists hold Ids only. Each one may be null when the caller does not fill it, so
        /// treat null and empty separately.
        /// </summary>
        public IEnumerable<int> Contacts { get; set; }
        public IEnumerable<int> SharedEmployees { get; set; }
        public IEnumerable<int> Physicians { get; set; }
        public IEnumerable<int> Salesmen { get; set; }
        public IEnumerable<int> Destinations { get; set; }
        public IEnumerable<int> Tests { get; set; }
        public IEnumerable<int> QCControls { get; set; }
        public IEnumerable<int> QCLots { get; set; }
        public IEnumerable<int> Orders { get; set; }
        public IEnumerable<int> Requisitions { get; set; }
        public IEnumerable<int> Patients { get; set; }
        public IEnumerable<int> StandingOrders { get; set; }
        public IEnumerable<int> Documents { get; set; }
    }
}
