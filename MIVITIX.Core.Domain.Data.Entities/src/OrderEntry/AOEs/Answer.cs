/*
 * Abstract base for answers: each row ties answer text and comments to one Test and one Question.
 * OrderAnswer and RequisitionAnswer add the order or requisition that owns the answer.
 */
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public abstract class Answer : LISEntity
    {
        public int TestId { get; set; }
        public virtual Test Test { get; set; }
        public int QuestionId { get; set; }
        public virtual Question Question { get; set; }
        public string Text { get; set; }


        public string Comments { get; set; }
    }
}
