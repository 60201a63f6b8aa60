/*
 * Maps Question with a required Code, Name and Text, and declares from the question side that each
 * order answer and each requisition test-type answer must point to one question.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.AOEs
{
    internal class QuestionMap : LISEntityMap<Question>
    {
        public QuestionMap()
        {
            Property(c => c.Code).IsRequired();
            Property(c => c.Name).IsRequired();
            Property(c => c.Text).IsRequired();

            // Both relationships use QuestionId in the answer tables as their key.
            HasMany(m => m.OrderTestTypeAnswers)
                .WithRequired(m => m.Question)
                .HasForeignKey(m => m.QuestionId);

            HasMany(m => m.RequisitionTestTypeAnswers)
                .WithRequired(m => m.Question)
                .HasForeignKey(m => m.QuestionId);
        }
    }
}
