/*
 * Describes a cutoff rule for a test with a comparison sign, a decimal comparison value, a result
 * type, an optional flag, text to report, an internal comment and an optional unit.
 */
using System.ComponentModel.DataAnnotations;

using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeSpecificCut : LISEntity
    {
        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        public SpecificCutResultType Result { get; set; }
        public SpecificCutOffFlag? Flag { get; set; }

        [MaxLength(200)]
        public string ReportAs { get; set; }

        [MaxLength(50)]
        public string Cutoff { get; set; }
        public string InternalComment { get; set; }

        /// <summary>
        /// ResultComparer is a non-nullable decimal, so it is zero until set, while Cutoff is
        /// separate text of up to 50 characters.
        /// </summary>
        public decimal ResultComparer { get; set; }

        public int? MeasuringUnitId { get; set; }
        public virtual MeasuringUnit MeasuringUnit { get; set; }
        public ClinicalRangeSpecificCutSign Sign { get; set; }

        public bool UseInterfaceResult { get; set; }
    }
}
