/*
 * Defines a titer range for a test whose normal and critical values are each stored as text with a
 * separate sign string, narrowed by gender, effective date, age bounds and unit.
 */
using System;
using System.ComponentModel.DataAnnotations.Schema;

using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeTiter : LISEntity
    {
        /// <summary>
        /// Both age bounds are created here so they are never null on a new instance.
        /// </summary>
        public ClinicalRangeTiter()
        {
            MinAge = new Age();
            MaxAge = new Age();
        }

        public string NormalSign { get; set; }
        public string Normal { get; set; }
        public string CriticalSign { get; set; }
        public string Critical { get; set; }
        public Gender Gender { get; set; }
        public DateTime EffectiveDate { get; set; }
        public Age MinAge { get; set; }
        public Age MaxAge { get; set; }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        /// <summary>
        /// The attribute binds this optional key to the MeasuringUnit navigation.
        /// </summary>
        [ForeignKey("MeasuringUnit")]
        public int? MeasuringUnitId { get; set; }

        public virtual MeasuringUnit MeasuringUnit { get; set; }
        public string ReportComment { get; set; }
    }
}
