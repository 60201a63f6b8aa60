/*
 * Records changes to the question answers attached to an order in that order's audit log. The
 * entries it creates are of the Collection type. Only the linked question is tracked for each
 * answer. Rows are keyed by OrderId and listed under the label "AOE", and each row is rendered as
 * its question's code and name.
 */
using System;
using System.Data.Entity;
using System.Linq;
using MIVITIX.Core.Domain.Data.Entities.Audit;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.EntityFramework.AuditMappings.OrderEntry.AOEs
{
    public class OrderAnswerAuditMap : AuditM2MEntityMap<OrderAnswer, OrderAuditEntry>
    {
        public OrderAnswerAuditMap()
        {
            // Questions are shown as "Code - Name", matching GetValue.
            IncludeForeignProperty(x => x.Question, question => question.Code + " - " + question.Name);
        }

        protected override OrderAuditEntry GetAuditEntry(int mainForeignKey)
        {
            return new OrderAuditEntry { OrderId = mainForeignKey, LogType = LogType.Collection };
        }

        protected override Func<OrderAnswer, int> GetMainForeignKeySelector(DbContext context)
        {
            return x => x.OrderId;
        }

        protected override string GetPropertyName()
        {
            // RequisitionAnswerAuditMap uses the same label, so answers appear under "AOE" on both
            // orders and requisitions.
            return "AOE";
        }

        protected override string GetValue(DbContext context, OrderAnswer entity)
        {
            // Falls back to a lookup by QuestionId when the navigation is not loaded.
            var question = entity.Question ?? context.Set<Question>().FirstOrDefault(x => x.Id == entity.QuestionId);
            // For Code "Q1" and Name "Fasting" this gives "Q1 - Fasting".
            return question.Code + " - " + question.Name;
        }
    }
}
