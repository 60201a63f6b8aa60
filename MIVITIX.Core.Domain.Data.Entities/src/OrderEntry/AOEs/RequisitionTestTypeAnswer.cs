/*
 * The requisition counterpart of OrderTestTypeAnswer. Each row ties a requisition, a question and
 * a TestType to answer text and comments, with no Test reference.
 */
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Requisitions;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public class RequisitionTestTypeAnswer : LISEntity
    {
        public int RequisitionId { get; set; }
        public virtual Requisition Requisition { get; set; }
        public int QuestionId { get; set; }
        public virtual Question Question { get; set; }
        public TestType TestType { get; set; }
        public string Text { get; set; }
        public string Comments { get; set; }
    }
}
