/*
 * Maps a test, by id, code and names, to an instrument code, with optional sort position.
 */
namespace MIVITIX.Core.DataTransferObjects.Vendors.Instruments
{
    public class TestInstrumentDTO : LISDTO
    {
        public int TestId { get; set; }
        public string TestCode { get; set; }
        public string TestName { get; set; }
        public string TestShortName { get; set; }
        public string InstrumentCode { get; set; }
        public int? Sort { get; set; }
        /// <summary>
        /// Order and Result both default to true on a new object.
        /// </summary>
        public bool Order { get; set; } = true;
        public bool Result { get; set; } = true;
    }
}
