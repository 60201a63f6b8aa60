/*
 * A join row pairing one required Test with one required Question, so one question can be attached
 * to many tests.
 */
using MIVITIX.Core.Domain.Data.Entities.Abstractions;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.OrderEntry.AOEs
{
    public class M2MTestQuestion : LISEntity
    {
        public int TestId { get; set; }
        public virtual Test Test { get; set; }
        public int QuestionId { get; set; }
        public virtual Question Question { get; set; }
    }
}
