/*
 * Maps a requisition's internal comment rows onto requisition audit data through AuditM2MEntityMap
 * overrides. RequisitionId keys a RequisitionAuditEntry tagged with the Requisition log type. The
 * constructor registers the comment's Text, Date and Employee, and GetValue returns the raw Text
 * as the value under the label "Internal Comments".
 */
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.Common.Comments;
using System.Data.Entity;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.Common.Comments
{
    public class M2MRequisitionInternalCommentAuditMap : AuditM2MEntityMap<RequisitionInternalComment, RequisitionAuditEntry>
    {
        public M2MRequisitionInternalCommentAuditMap()
        {
            Include(x => x.Text);
            Include(x => x.Date);
            // The employee is rendered as the last name, a comma and a space, then the first name.
            Include(x => x.Employee, employee => $"{employee.LastName}, {employee.FirstName}");
        }

        protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new RequisitionAuditEntry
            {
                LogType = MIVITIX.Core.Shared.Enums.LogType.Requisition,
                RequisitionId = mainForeignKey
            };
        }

        protected override System.Func<RequisitionInternalComment, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.RequisitionId;
        }

        protected override string GetPropertyName() => "Internal Comments";

        protected override string GetValue(DbContext context, RequisitionInternalComment entity)
        {
            return entity.Text;
        }
    }
}
