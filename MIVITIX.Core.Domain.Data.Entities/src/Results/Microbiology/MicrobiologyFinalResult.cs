/*
 * A final microbiology result tied to one order test through Parent. It carries slow-growth and
 * remind-later flags, a comment, and organisms held through the M2MOrganismMicrobiologyFinalResult
 * link entity.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Organisms;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

public class MicrobiologyFinalResult : LISEntity
{
    public virtual M2MOrderTest Parent { get; set; }
    /// <summary>
    /// InstrumentId is nullable, so a final result can be saved with no instrument.
    /// </summary>
    public int? InstrumentId { get; set; }
    public virtual Instrument Instrument { get; set; }
    public bool SlowGrowth { get; set; }
    public virtual string Comment { get; set; }
    public virtual ICollection<M2MOrganismMicrobiologyFinalResult> Organisms { get; set; }
    public bool RemindMeLaterFlag { get; set; }
}
