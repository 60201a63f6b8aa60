/*
 * Holds a titer range definition for one test. It keeps the normal and critical sign/value pairs
 * as text, the gender and age band, the effective date, an optional measuring unit id with its
 * unit name, and a report comment.
 */
using System;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeTiterDTO : LISDTO
    {
        public string NormalSign { get; set; }
        public string Normal { get; set; }
        public string CriticalSign { get; set; }
        public string Critical { get; set; }
        public Gender Gender { get; set; }
        public DateTime EffectiveDate { get; set; }
        public AgeDTO MinAge { get; set; }
        public AgeDTO MaxAge { get; set; }
        public int TestId { get; set; }
        public int? MeasuringUnitId { get; set; }
        public string ReportComment { get; set; }
        public string UnitOfMeasure { get; set; }
    }
}
