/*
 * An order's answer to a question, given per TestType rather than per single Test. It stores the
 * order, question, type, text and comments, with no Test reference.
 */
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public class OrderTestTypeAnswer : LISEntity
    {
        public int OrderId { get; set; }
        public virtual Order Order { get; set; }
        public int QuestionId { get; set; }
        public virtual Question Question { get; set; }
        public TestType TestType { get; set; }
        public string Text { get; set; }
        public string Comments { get; set; }
    }
}
