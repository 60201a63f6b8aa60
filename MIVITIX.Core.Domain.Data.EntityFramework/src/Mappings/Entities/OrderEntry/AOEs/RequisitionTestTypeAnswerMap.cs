/*
 * Maps a test-type answer given on a requisition, requiring both a Requisition and a Question
 * through non-nullable keys.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.AOEs
{
    internal class RequisitionTestTypeAnswerMap : LISEntityMap<RequisitionTestTypeAnswer>
    {
        public RequisitionTestTypeAnswerMap()
        {
            // No Requisition collection lists these answers, unlike RequisitionAnswer, which
            // appears in Answers.
            HasRequired(m => m.Requisition)
                .WithMany()
                .HasForeignKey(m => m.RequisitionId);

            HasRequired(m => m.Question)
                .WithMany()
                .HasForeignKey(m => m.QuestionId);
        }
    }
}
