/*
 * Maps an answer tied to one order and one question; both links are required, and this map
 * declares no collection on either parent.
 */
#region

using MIVITIX.Core.Domain.Data.Entities.OrderEntry;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;

#endregion

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.AOEs
{
    internal class OrderTestTypeAnswerMap : LISEntityMap<OrderTestTypeAnswer>
    {
        public OrderTestTypeAnswerMap()
        {
            // OrderId and QuestionId are both non-nullable.
            HasRequired(m => m.Order)
                .WithMany()
                .HasForeignKey(m => m.OrderId);

            HasRequired(m => m.Question)
                .WithMany()
                .HasForeignKey(m => m.QuestionId);
        }
    }
}
