/*
 * Join row pairing one QC control with one test; QCControl.Tests holds these rows rather than the
 * tests themselves.
 */
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class M2MQCControlTest : LISEntity
    {
        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        public int QCControlId { get; set; }
        public virtual QCControl QCControl { get; set; }
    }
}
