/*
 * Defines a numeric normal and critical range for a test, narrowed by gender, result type,
 * effective date, age bounds and unit. All four bounds are nullable decimals, so any of them may
 * be left unset.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities.Common;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Shared.Enums;

namespace MIVITIX.Core.Domain.Data.Entities.Results.ClinicalRanges
{
    public class ClinicalRangeNumeric : LISEntity
    {
        /// <summary>
        /// Age is a complex type, so both bounds are created up front and are never null on a new
        /// instance.
        /// </summary>
        public ClinicalRangeNumeric()
        {
            MinAge = new Age();
            MaxAge = new Age();
        }

        [Display(Name = "Min (Normal)")]
        public decimal? NormalFrom { get; set; }

        [Display(Name = "Max (Normal)")]
        public decimal? NormalTo { get; set; }

        [Display(Name = "Min (Critical)")]
        public decimal? CriticalFrom { get; set; }

        [Display(Name = "Max (Critical)")]
        public decimal? CriticalTo { get; set; }
        public Gender Gender { get; set; }
        public ResultType ResultType { get; set; }
        public DateTime EffectiveDate { get; set; }
        public Age MinAge { get; set; }
        public Age MaxAge { get; set; }

        public int TestId { get; set; }
        public virtual Test Test { get; set; }

        /// <summary>
        /// The attribute ties this key to the MeasuringUnit navigation; being nullable, the unit is
        /// optional.
        /// </summary>
        [ForeignKey("MeasuringUnit")]
        public int? MeasuringUnitId { get; set; }

        public virtual MeasuringUnit MeasuringUnit { get; set; }

        public string ReportComment { get; set; }
    }
}
