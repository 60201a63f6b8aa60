/*
 * Holds a test's cutoff range definition: its sign, comparer value, optional flag, measuring unit
 * id and name. It builds the same cutoff text as the report row type, using the free-text CutOff
 * when present, otherwise "Cutoff: " with the sign symbol and the comparer without trailing zeros.
 */
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges
{
    public class ClinicalRangeSpecificCutOffDTO : LISDTO
    {
        public int TestId { get; set; }
        public string Test { get; set; }
        public SpecificCutResultType Result { get; set; }
        public SpecificCutOffFlag? Flag { get; set; }
        public string ReportAs { get; set; }
        public string CutOff { get; set; }
        public string InternalComment { get; set; }
        public decimal ResultComparer { get; set; }
        public int? MeasuringUnitId { get; set; }
        public string MeasuringUnit { get; set; }
        public ClinicalRangeSpecificCutSign Sign { get; set; }
        public bool UseInterfaceResult { get; set; }
        /// <summary>
        /// Throws when Sign has no named member or the member lacks a DisplayAttribute, because
        /// First or GetName then fails.
        /// </summary>
        public string SignDisplay => Sign.GetType().GetMember(Sign.ToString()).First().GetCustomAttribute<DisplayAttribute>().GetName();
        public string VirtualCutoffWithoutMeasuringUnit()
        {
            // Dividing by 1 with 28 decimal places drops trailing zeros, so a comparer of 0.50
            // with LesserThan gives "Cutoff: < 0.5".
            var realCutoff = $"{SignToString()} {ResultComparer / 1.0000000000000000000000000000m}";
            // Only a null or empty CutOff uses the built text; otherwise CutOff is returned as
            // written.
            if (string.IsNullOrEmpty(CutOff))
                return $"Cutoff: {realCutoff}";
            else
                return CutOff ?? "";
        }
        public string SignToString()
        {
            // An unlisted sign value gives an empty symbol, leaving just a space before the
            // number.
            switch (Sign)
            {
                case ClinicalRangeSpecificCutSign.LesserThan:
                    return "<";
                case ClinicalRangeSpecificCutSign.GreaterThan:
                    return ">";
                case ClinicalRangeSpecificCutSign.LesserThanOrEqual:
                    return "<=";
                case ClinicalRangeSpecificCutSign.GreaterThanOrEqual:
                    return ">=";
                case ClinicalRangeSpecificCutSign.Equal:
                    return "=";
                default:
                    return "";
            }
        }
    }
}
