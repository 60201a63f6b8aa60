/*
 * Flattens a Case entity into a row: code, status, priority, assignee name and id, creator id,
 * creation date, client name and subject.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing.Transactions
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Common.Cases;
    using MIVITIX.Core.Shared.Enums;

    public class TransactionCaseDTO : LISDTO
    {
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

        public TransactionCaseDTO()
        {
        }

        /// <summary>
        /// c must be non-null, but Assignee and Client may be null, in which case their names stay
        /// null while AssigneeId is still copied from the case. Only the client's Name is taken,
        /// not its id.
        /// </summary>
        public TransactionCaseDTO(Case c)
        {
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
    }
}
