/*
 * Join row linking one QC control to one instrument, each held as a key plus its navigation;
 * QCControl.Instruments lists these rows.
 */
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class M2MQCControlInstrument : LISEntity
    {
        public int InstrumentId { get; set; }
        public virtual Instrument Instrument { get; set; }

        public int QCControlId { get; set; }
        public virtual QCControl QCControl { get; set; }
    }
}
