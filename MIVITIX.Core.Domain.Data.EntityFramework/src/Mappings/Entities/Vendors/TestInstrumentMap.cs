/*
 * Maps TestInstrument as a link between one instrument and one test, with both sides required.
 */
namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.Vendors
{
    using Domain.Data.Entities.Vendors.Instruments;
    using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

    internal class TestInstrumentMap : LISEntityMap<TestInstrument>
    {

        public TestInstrumentMap()
        {
            // InstrumentId cannot be null, and Instrument.Tests holds the reverse side.
            HasRequired(t => t.Instrument).WithMany(m => m.Tests).HasForeignKey(
                t => t.InstrumentId);

            // TestId cannot be null, and Test.Instruments holds the reverse side.
            HasRequired(t => t.Test).WithMany(m => m.Instruments).HasForeignKey(
                t => t.TestId);
        }
    }
}
