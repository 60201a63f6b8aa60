/*
 * Holds one QC result row in the ShimadzuQcResult format. The parser fills its QCProperty-named
 * fields from text columns, and ShimadzuQCResultComparer compares these fields together with
 * Instrument.
 */
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Interfaces.Attributes;

namespace MIVITIX.LIS.Interfaces.InstrumentQCResultFormat
{
    [QcFormat(QcResultFormat.ShimadzuQcResult)]
    public class ShimadzuQcResult : IQCResult
    {
        [QCProperty(Name = "RESULT")]
        public string Result
        {
            get;
            set;
        }

        [QCProperty(Name = "TEST")]
        public string Test
        {
            get;
            set;
        }

        [QCProperty(Name = "QC CONTROL")]
        public string QCControl
        {
            get;
            set;
        }

        public string Instrument
        {
            get;
            set;
        }

        [QCProperty(Name = "RUN")]
        public string Run
        {
            get;
            set;
        }

        public bool HasNullValue
        {
            get
            {
                // A line that is too short for its mapped columns comes back from the parser with
                // all fields null, so it reports true here.
                return Result == null || QCControl == null || Run == null || Test == null;
            }
        }
    }
}
