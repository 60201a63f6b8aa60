/*
 * Join row tying one Source to one order test. Both ids are non-nullable ints, so each row must
 * name both sides.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Sources;

public class M2MSourceM2MOrderTest : LISEntity
{
    public int M2MOrderTestId { get; set; }
    public virtual M2MOrderTest M2MOrderTest { get; set; }

    public int SourceId { get; set; }
    public virtual Source Source { get; set; }
}
