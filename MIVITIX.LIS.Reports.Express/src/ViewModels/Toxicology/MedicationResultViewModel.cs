/*
 * Builds a flat report row for a toxicology test result from an order-test, optionally tied to a
 * medication. Both constructors copy the same test fields, but only the two-argument one sets the
 * medication id and name. Measuring unit and reference range are blanked when missing.
 */
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Extensions;

namespace MIVITIX.LIS.Reports.Express.ViewModels.Toxicology
{
    public class MedicationResultViewModel
    {
        public MedicationResultViewModel(M2MOrderTest ot, Medication m)
        {
            OrderId = ot.OrderId;
            MedicationId = m.Id;
            MedicationName = m.Name;
            TestShortName = ot.Test.ShortName;
            ReportAs = ot.GetReportAs();
            DetectionWindow = ot.Test.DetectionWindow;
            // Both null and the literal text "<null>" become an empty string, so that marker never
            // reaches the report; the unit is kept untrimmed, unlike the range below.
            MeasuringUnit = ot.MeasuringUnit != null && ot.MeasuringUnit != "<null>" ? ot.MeasuringUnit : string.Empty;
            ReferenceRange = ot.ReferenceRange != null && ot.ReferenceRange != "<null>" ? ot.ReferenceRange.Trim() : string.Empty;
            CutOff = ot.GetCutoff();
        }

        /// <summary>
        /// Leaves MedicationId at 0 and MedicationName null; every other assignment matches the
        /// medication constructor.
        /// </summary>
        public MedicationResultViewModel(M2MOrderTest ot)
        {
            OrderId = ot.OrderId;
            TestShortName = ot.Test.ShortName;
            ReportAs = ot.GetReportAs();
            DetectionWindow = ot.Test.DetectionWindow;
            MeasuringUnit = ot.MeasuringUnit != null && ot.MeasuringUnit != "<null>" ? ot.MeasuringUnit : string.Empty;
            ReferenceRange = ot.ReferenceRange != null && ot.ReferenceRange != "<null>" ? ot.ReferenceRange.Trim() : string.Empty;
            CutOff = ot.GetCutoff();
        }

        public int OrderId { get; set; }
        public int MedicationId { get; set; }
        public string MedicationName { get; set; }
        public string TestShortName { get; set; }
        public string ReportAs { get; set; }
        public string DetectionWindow { get; set; }
        public string CutOff { get; set; }
        public string MeasuringUnit { get; set; }
        public string ReferenceRange { get; set; }
    }
}
