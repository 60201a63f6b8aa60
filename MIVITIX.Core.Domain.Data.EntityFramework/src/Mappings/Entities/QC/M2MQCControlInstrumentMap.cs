/*
 * Maps the join row that links a QC control to an instrument. Both sides are required, so a row
 * cannot exist without its control and its instrument.
 */
using MIVITIX.Core.Domain.Data.Entities.QC;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Data.EntityFramework.Mappings.Entities.QC;

/// <summary>
/// M2MQCControlInstrumentMap
/// </summary>
internal class M2MQCControlInstrumentMap : LISEntityMap<M2MQCControlInstrument>
{
    public M2MQCControlInstrumentMap()
    {
        HasRequired<QCControl>(t => t.QCControl)
            .WithMany(m => m.Instruments)
            .HasForeignKey(t => t.QCControlId);

        // Instrument.QCControls lists these join rows, not the controls themselves.
        HasRequired<Instrument>(t => t.Instrument)
            .WithMany(m => m.QCControls)
            .HasForeignKey(t => t.InstrumentId);
    }
}
