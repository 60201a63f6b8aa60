/*
 * A preliminary microbiology result for one order test, with a comment and an optional instrument.
 * It lists findings through M2MFindingMicrobiologyPreliminaryResult rather than organisms.
 */
using System.Collections.Generic;
using MIVITIX.Core.Domain.Data.Entities.Results.Microbiology.Findings;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Data.Entities.Results.Microbiology;

public class MicrobiologyPreliminaryResult : LISEntity
{
    /// <summary>
    /// Parent has no matching id property here, unlike TestRun's ParentId.
    /// </summary>
    public virtual M2MOrderTest Parent { get; set; }
    public virtual string Comment { get; set; }
    public int? InstrumentId { get; set; }
    public virtual Instrument Instrument { get; set; }
    public virtual ICollection<M2MFindingMicrobiologyPreliminaryResult> M2MFindingMicrobiologyPreliminaryResults { get; set; }
}
