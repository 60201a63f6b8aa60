/*
 * Carries a billing remark code with its start, stop and last-modified dates, notes and comments.
 * The entity constructor copies every field, while equality and hashing look only at Id, Code,
 * Active and Description.
 */
namespace MIVITIX.Core.DataTransferObjects.Billing
{
    using global::System;
    using MIVITIX.Core.Domain.Data.Entities.Billing;

    public class RemarkCodeDTO : LISDTO
    {
        public string Code { get; set; }

        public string Description { get; set; }

        public DateTime? Start { get; set; }

        public DateTime? LastModified { get; set; }

        public DateTime? Stop { get; set; }

        public string Notes { get; set; }

        public string Comments { get; set; }

        public RemarkCodeDTO()
        {
        }

        public RemarkCodeDTO(BillingRemarkCode billingRemarkCode)
        {
            this.Id = billingRemarkCode.Id;
            this.Code = billingRemarkCode.Code;
            this.Description = billingRemarkCode.Description;
            this.Start = billingRemarkCode.Start;
            this.LastModified = billingRemarkCode.LastModified;
            this.Stop = billingRemarkCode.Stop;
            this.Notes = billingRemarkCode.Notes;
            this.Comments = billingRemarkCode.Comments;
            this.Active = billingRemarkCode.Active;
        }

        /// <summary>
        /// Dates, Notes and Comments are ignored, so two codes that differ only there compare
        /// equal. A null argument gives false and the same instance gives true.
        /// </summary>
        public bool Equals(RemarkCodeDTO other)
        {
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            return Id == other.Id && Code == other.Code && Active == other.Active && Description == other.Description;
        }

        /// <summary>
        /// Combines the same four fields as Equals with the 17/31 multiply-add pattern, using 0 for
        /// a null Code or Description, so instances that Equals treats as equal also hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return (((unchecked(17 * 31) + Id.GetHashCode()) * 31 + (Code?.GetHashCode() ?? 0)) * 31 + Active.GetHashCode()) * 31 + (Description?.GetHashCode() ?? 0);
        }
    }
}
