/*
 * Records changes to the question answers attached to a requisition in that requisition's audit
 * log. The entries it creates are of the Requisition type. This mirrors OrderAnswerAuditMap but is
 * keyed by RequisitionId instead of OrderId. Only the linked question is tracked, and each row is
 * rendered as that question's code and name.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.AOEs
{
    public class RequisitionAnswerAuditMap : AuditM2MEntityMap<RequisitionAnswer, RequisitionAuditEntry>
    {
        public RequisitionAnswerAuditMap()
        {
            // Questions are shown as "Code - Name", matching GetValue.
            IncludeForeignProperty(x => x.Question, question => question.Code + " - " + question.Name);
        }

        protected override RequisitionAuditEntry GetAuditEntry(int mainForeignKey)
        {
            // The key is stored as RequisitionId, which matches the value the selector below
            // reads.
            return new RequisitionAuditEntry { RequisitionId = mainForeignKey, LogType = LogType.Requisition };
        }

        protected override Func<RequisitionAnswer, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.RequisitionId;
        }

        protected override string GetPropertyName()
        {
            return "AOE";
        }

        protected override string GetValue(DbContext context, RequisitionAnswer entity)
        {
            // Falls back to a lookup by QuestionId when the navigation is not loaded.
            var question = entity.Question ?? context.Set<Question>().FirstOrDefault(x => x.Id == entity.QuestionId);
            // For Code "Q1" and Name "Fasting" this gives "Q1 - Fasting".
            return question.Code + " - " + question.Name;
        }
    }
}
