/*
 * Maps an order's internal comment rows onto order audit data through AuditM2MEntityMap overrides.
 * OrderId keys an OrderAuditEntry tagged with the Order log type. The constructor registers the
 * comment's Text, Date and Employee, and GetValue returns the raw Text as the value under the
 * label "Internal Comments".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.Comments
{
    public class M2MOrderInternalCommentAuditMap : AuditM2MEntityMap<OrderInternalComment, OrderAuditEntry>
    {
        public M2MOrderInternalCommentAuditMap()
        {
            Include(x => x.Text);
            Include(x => x.Date);
            // The employee is rendered as the last name, a comma and a space, then the first name.
            Include(x => x.Employee, employee => $"{employee.LastName}, {employee.FirstName}");
        }

        protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new OrderAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.Order,
                OrderId = mainForeignKey
            };
        }

        protected override System.Func<OrderInternalComment, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.OrderId;
        }

        protected override string GetPropertyName() => "Internal Comments";

        protected override string GetValue(DbContext context, OrderInternalComment entity)
        {
            return entity.Text;
        }
    }
}
