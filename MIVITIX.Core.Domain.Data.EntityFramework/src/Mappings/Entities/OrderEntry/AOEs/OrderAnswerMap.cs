/*
 * Maps an order answer to its order, test and question. All three links are required, so each row
 * needs all three foreign keys. Only Order has a collection leading back to the answers.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.OrderEntry.AOEs;

internal class OrderAnswerMap : LISEntityMap<OrderAnswer>
{
    public OrderAnswerMap()
    {
        HasRequired(m => m.Order)
            .WithMany(m => m.Answers)
            .HasForeignKey(m => m.OrderId);

        HasRequired(m => m.Test)
            .WithMany()
            .HasForeignKey(m => m.TestId);

        HasRequired(m => m.Question)
            .WithMany()
            .HasForeignKey(m => m.QuestionId);
    }
}
