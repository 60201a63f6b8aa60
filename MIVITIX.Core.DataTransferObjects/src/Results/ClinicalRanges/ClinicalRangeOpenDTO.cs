/*
 * Holds an open clinical range for a test: an effective date, a measuring unit and a report
 * comment, with no bounds or flag.
 */
using System;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeOpenDTO : LISDTO
    {
        public DateTime EffectiveDate { get; set; }

        public int TestId { get; set; }
        public int? MeasuringUnitId { get; set; }
        public string ReportComment { get; set; }
        public string UnitOfMeasure { get; set; }
    }
}
