/*
 * Holds one QC result row flattened to text and ids: control, run, test, lot number, instrument,
 * result, expected result, unit and flag, with no derived values.
 */
using System;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.QC.QCResult
{
    public class QCBResultDTO : LISDTO
    {
        public int ControlId { get; set; }
        public string ControlName { get; set; }
        public int Run { get; set; }
        public int TestId { get; set; }
        public string LotNumber { get; set; }
        public string TestName { get; set; }
        public string InstrumentName { get; set; }
        public int Instrument { get; set; }
        public string Result { get; set; }
        public string ExpectedResult { get; set; }
        public DateTime EntryDate { get; set; }
        public string MeasuringUnit { get; set; }
        public string DefaultValue { get; set; }
        public ResultFlagAlpha Flag { get; set; }
    }
}
