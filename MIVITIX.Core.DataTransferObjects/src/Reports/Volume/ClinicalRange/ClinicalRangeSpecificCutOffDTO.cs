/*
 * Describes a cutoff-based range row, defined by a comparison sign and a decimal comparer value.
 * ClinicalRange calls VirtualCutoffWithoutMeasuringUnit, which prefers the free-text CutOff and
 * otherwise builds "Cutoff: " plus SignToString and the comparer. CutOffFormatted returns CutOff
 * exactly as stored. SignDisplay uses reflection to read the Display attribute name of the sign's
 * enum member.
 */
using MIVITIX.Core.Shared.Enums;
using System.ComponentModel.DataAnnotations;
using System.Linq;
using System.Reflection;

namespace MIVITIX.Core.DataTransferObjects.Reports.Volume.ClinicalRange
{
    public class ClinicalRangeSpecificCutOffDTO : TestVolumeAllDTO, IClinicalRangeResult
    {
        public SpecificCutResultType Result { get; set; }
        public SpecificCutOffFlag Flag { get; set; }
        public string ReportAs { get; set; }
        public string CutOff { get; set; }
        public string InternalComment { get; set; }
        public decimal ResultComparer { get; set; }
        public string MeasuringUnit { get; set; }
        public ClinicalRangeSpecificCutSign Sign { get; set; }
        public bool UseInterfaceResult { get; set; }
        /// <summary>
        /// Throws if Sign has no enum member, because GetMember then returns nothing and First
        /// fails. It also throws if the member has no DisplayAttribute, because GetName is then
        /// called on null.
        /// </summary>
        public string SignDisplay => Sign.GetType().GetMember(Sign.ToString()).First().GetCustomAttribute<DisplayAttribute>().GetName();
        public string VirtualCutoffWithoutMeasuringUnit()
        {
            // Decimal division by 1 written with 28 decimal places keeps the value but drops
            // trailing zeros. For example, 5.000 prints as "5", so a GreaterThanOrEqual sign gives
            // ">= 5".
            var realCutoff = $"{SignToString()} {ResultComparer / 1.0000000000000000000000000000m}";
            // A null or empty CutOff falls back to the built text. Any other CutOff is returned
            // exactly as written.
            if (string.IsNullOrEmpty(CutOff))
                return $"Cutoff: {realCutoff}";
            else
                return CutOff ?? "";
        }
        public string SignToString()
        {
            // A sign value not listed below maps to an empty string, which leaves a bare leading
            // space before the number.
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
        public string ResultTypeFormatted => global::System.Enum.GetName(typeof(ResultType), this.ResultType);
        public string TestCode => Code;
        public string TestTypeFormatted => global::System.Enum.GetName(typeof(TestType), TestType).ToUpper();
        public string MeasuringUnitName => this.MeasuringUnit;
        public string ClinicalRange => this.VirtualCutoffWithoutMeasuringUnit();
        public string GenderFormmatted => string.Empty;
        /// <summary>
        /// Returns CutOff as stored, so it is null or empty whenever ClinicalRange shows the built
        /// text.
        /// </summary>
        public string CutOffFormatted => this.CutOff;
        public int Amount => 1;
    }
}
