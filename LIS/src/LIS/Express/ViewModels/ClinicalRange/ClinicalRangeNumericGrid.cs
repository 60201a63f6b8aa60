/*
 * Holds a numeric clinical range shaped for a grid row: nullable normal and critical bounds, a
 * unit text, an effective date and an age window, all as pass-through properties. Its only logic
 * is AgeRange, which joins the two AgeDTO bounds into one display string and treats a zero age as
 * an open end.
 */
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using MIVITIX.Core.DataTransferObjects;

using System;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeNumericGrid : LISDTO
    {
        private decimal? minNormal;

        private decimal? maxNormal;

        private decimal? minCritical;

        private decimal? maxCritical;

        private string measuringUnit;

        private DateTime effectiveDate;

        private AgeDTO minAge;

        private AgeDTO maxAge;

        public ClinicalRangeNumericGrid()
        {
        }

        public decimal? MinNormal
        {
            get
            {
                return this.minNormal;
            }
            set
            {
                this.minNormal = value;
            }
        }

        public decimal? MaxNormal
        {
            get
            {
                return this.maxNormal;
            }
            set
            {
                this.maxNormal = value;
            }
        }

        public decimal? MinCritical
        {
            get
            {
                return this.minCritical;
            }
            set
            {
                this.minCritical = value;
            }
        }

        public decimal? MaxCritical
        {
            get
            {
                return this.maxCritical;
            }
            set
            {
                this.maxCritical = value;
            }
        }

        public string MeasuringUnit
        {
            get
            {
                return this.measuringUnit;
            }
            set
            {
                this.measuringUnit = value;
            }
        }

        public DateTime EffectiveDate
        {
            get
            {
                return this.effectiveDate;
            }
            set
            {
                this.effectiveDate = value;
            }
        }

        public AgeDTO MinAge
        {
            get
            {
                return this.minAge;
            }
            set
            {
                this.minAge = value;
            }
        }

        public AgeDTO MaxAge
        {
            get
            {
                return this.maxAge;
            }
            set
            {
                this.maxAge = value;
            }
        }

        /// <summary>
        /// AgeRange is recomputed on every read and has no setter. MinAge and MaxAge must both be
        /// non-null before it is read, because IsZero is called on each. The text of each bound
        /// comes from AgeDTO's ToString through string interpolation.
        /// </summary>
        public string AgeRange
        {
            get
            {
                // Only an upper bound: when MinAge is zero and MaxAge is not, the result is "<"
                // followed by MaxAge's text.
                if (this.MinAge.IsZero && !this.MaxAge.IsZero)
                {
                    return $"<{this.MaxAge}";
                }
                // Only a lower bound: when MaxAge is zero and MinAge is not, the result is ">"
                // followed by MinAge's text.
                if (!this.MinAge.IsZero && this.MaxAge.IsZero)
                {
                    return $">{this.MinAge}";
                }
                if (!this.MinAge.IsZero && !this.MaxAge.IsZero)
                {
                    return $"{this.MinAge} - {this.MaxAge}";
                }
                // This is reached only when both bounds are zero, so the row shows "All" instead
                // of an empty range.
                return "All";
            }
        }
    }
}
