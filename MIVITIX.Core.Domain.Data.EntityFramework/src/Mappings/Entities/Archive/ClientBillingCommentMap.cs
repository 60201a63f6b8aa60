using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Archive
{
    /// <summary>
    /// Map for <see cref="ClientBillingComment"/> entity.
    /// </summary>
    [global::System.Obsolete("This wont be used anymore.")]
    internal class ClientBillingCommentMap : LISEntityMap<ClientBillingComment>
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ClientBillingCommentMap"/>
        /// </summary>
        public ClientBillingCommentMap()
        {
            // Origin may be null for comments that have no recorded source.
            this.Property(t => t.Origin).IsOptional();

            // A billing comment always belongs to a client, which exposes it through
            // BillingComments.
            this.HasRequired(t => t.Client)
                .WithMany(m => m.BillingComments)
                .HasForeignKey(t => t.ClientId);

            // The employee is optional, so a comment can be kept without an author.
            this.HasOptional(t => t.Employee)
                .WithMany()
                .HasForeignKey(t => t.EmployeeId);
        }
    }
}
