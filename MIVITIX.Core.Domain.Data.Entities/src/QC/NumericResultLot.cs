/*
 * Holds the numeric target statistics for one test on one QC lot: assigned and calculated means,
 * standard deviation, a multiplier, minimum and maximum values, and an optional unit. Every
 * statistic is nullable, so an unset value stays null rather than zero.
 */
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;

namespace MIVITIX.Core.Domain.Data.Entities.QC
{
    public class NumericResultLot : LISEntity
    {
        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        public int QCLotId { get; set; }
        public virtual QCLot QCLot { get; set; }

        public float? AssignedMean { get; set; }
        public float? CalculatedMean { get; set; }
        public float? StandardDeviation { get; set; }
        /// <summary>
        /// NTimesSD is a whole number, while the other statistics are single-precision floats.
        /// </summary>
        public int? NTimesSD { get; set; }
        public float? MinValue { get; set; }
        public float? MaxValue { get; set; }
        public int? MeasuringUnitId { get; set; }
        public virtual MeasuringUnit MeasuringUnit { get; set; }

        public string DecimalValues { get; set; }

        public string Comment { get; set; }
    }
}
