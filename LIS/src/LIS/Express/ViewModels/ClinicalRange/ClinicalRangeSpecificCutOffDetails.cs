/*
 * Model for the details form of a specific cut-off clinical range, mapped to and from its DTO by
 * matching property names.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeSpecificCutOffDetails : LISDTO
    {
        public SpecificCutResultType Result { get; set; }

        public SpecificCutOffFlag Flag { get; set; }

        public string ReportAs { get; set; }

        public string CutOff { get; set; }

        public ClinicalRangeSpecificCutSign Sign { get; set; }

        public int TestId { get; set; }

        /// <summary>
        /// Nullable id, kept alongside the MeasuringUnit text.
        /// </summary>
        public int? MeasuringUnitId { get; set; }

        public string MeasuringUnit { get; set; }

        public string InternalComment { get; set; }

        /// <summary>
        /// Stored as a decimal, while CutOff is a string.
        /// </summary>
        public decimal ResultComparer { get; set; }

        public bool UseInterfaceResult { get; set; }
    }
}
