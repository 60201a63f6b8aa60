/*
 * Maps a standing order's internal comment rows onto standing order audit data through
 * AuditM2MEntityMap overrides. StandingOrderId keys a StandingOrderAuditEntry tagged with the
 * StandingOrder log type. The constructor registers the comment's Text, Date and Employee, and
 * GetValue returns the raw Text as the value under the label "Internal Comments".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.Comments
{
    public class StandingOrderInternalCommentAuditMap : AuditM2MEntityMap<StandingOrderInternalComment, StandingOrderAuditEntry>
    {
        public StandingOrderInternalCommentAuditMap()
        {
            Include(x => x.Text);
            Include(x => x.Date);
            // The employee is rendered as the last name, a comma and a space, then the first name.
            Include(x => x.Employee, employee => $"{employee.LastName}, {employee.FirstName}");
        }

        protected override StandingOrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new StandingOrderAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.StandingOrder,
                StandingOrderId = mainForeignKey
            };
        }

        protected override System.Func<StandingOrderInternalComment, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.StandingOrderId;
        }

        protected override string GetPropertyName() => "Internal Comments";

        protected override string GetValue(DbContext context, StandingOrderInternalComment entity)
        {
            return entity.Text;
        }
    }
}
