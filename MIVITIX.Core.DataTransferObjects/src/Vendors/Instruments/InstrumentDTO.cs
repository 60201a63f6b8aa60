/*
 * Instrument with a code, display name and associated file id.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.Instruments
{
    public class InstrumentDTO : LISDTO
    {
        public string Code { get; set; }
        public string Name { get; set; }
        public string FileId { get; set; }
    }
}
