/*
 * Maps a requisition answer: each row needs a Requisition, a Test and a Question, and appears in
 * its requisition's Answers.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.AOEs
{
    internal class RequisitionAnswerMap : LISEntityMap<RequisitionAnswer>
    {
        public RequisitionAnswerMap()
        {
            HasRequired(m => m.Requisition)
                .WithMany(m => m.Answers)
                .HasForeignKey(m => m.RequisitionId);

            // Test and Question expose no collection back to these answers here; only the
            // requisition side can be navigated.
            HasRequired(m => m.Test)
                .WithMany()
                .HasForeignKey(m => m.TestId);

            HasRequired(m => m.Question)
                .WithMany()
                .HasForeignKey(m => m.QuestionId);
        }
    }
}
