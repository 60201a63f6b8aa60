/*
 * Holds one titer clinical range as a grid row: normal and critical sign-and-value strings, the
 * unit of measure as text, the effective date and the age bounds. The read-only AgeRange turns the
 * two AgeDTO bounds into a label by picking one of four resource strings.
 * ClinicalRangeTiterGridProfile maps the class both ways with ClinicalRangeTiterDTO.
 */
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.DataTransferObjects.OrderEntry.Patients;
using System;
using MIVITIX.Core.DataTransferObjects.Results.ClinicalRanges;

namespace LIS.Express.ViewModels.ClinicalRange
{
    public class ClinicalRangeTiterGrid : LISDTO
    {
        #region properties
        private string _NormalSign;
        private string _Normal;
        private string _CriticalSign;
        private string _Critical;
        /// <summary>
        /// The unit is display text here, while ClinicalRangeTiterDetails holds a nullable id.
        /// </summary>
        private string _UnitOfMeasure;
        private DateTime _EffectiveDate;
        private AgeDTO _MinAge;
        private AgeDTO _MaxAge;

        public ClinicalRangeTiterGrid() : base()
        {
        }

        public string NormalSign
        {
            get { return _NormalSign; }
            set { _NormalSign = value; }
        }
        public string Normal
        {
            get { return _Normal; }
            set
            {


                _Normal = value;
            }
        }

        public string CriticalSign
        {
            get { return _CriticalSign; }
            set { _CriticalSign = value; }
        }
        public string Critical
        {
            get { return _Critical; }
            set
            {
                _Critical = value;

            }
        }

        public AgeDTO MinAge
        {
            get { return _MinAge; }
            set
            {
                _MinAge = value;

            }
        }

        public AgeDTO MaxAge
        {
            get { return _MaxAge; }
            set
            {
                _MaxAge = value;

            }
        }
        public string UnitOfMeasure
        {
            get { return _UnitOfMeasure; }
            set
            {
                _UnitOfMeasure = value;

            }
        }
        public DateTime EffectiveDate
        {
            get { return _EffectiveDate; }
            set
            {
                _EffectiveDate = value;
            }
        }
        /// <summary>
        /// Precondition: MinAge and MaxAge are both non-null, since IsZero is read on each. A zero
        /// bound counts as absent, and each AgeDTO is formatted through its string form.
        /// </summary>
        public string AgeRange
        {
            get
            {
                // Any nonzero bound leads to a range label; both bounds at zero fall through to
                // AddRangeLabel.
                if (!this.MinAge.IsZero || !this.MaxAge.IsZero)
                {
                    if (!this.MinAge.IsZero)
                    {
                        if (!this.MaxAge.IsZero)
                        {
                            // Both bounds are set, so DescriptionRange gets MinAge as argument 0
                            // and MaxAge as argument 1.
                            return String.Format(Resource.DescriptionRange, this.MinAge, this.MaxAge);
                        }
                        else
                        {
                            // Only a minimum is set (MinAge nonzero, MaxAge zero), so MinAgeLabel
                            // is formatted with MinAge.
                            return String.Format(Resource.MinAgeLabel, this.MinAge);
                        }
                    }
                    else
                    {
                        // MinAge is zero here, so MaxAge must be nonzero, and MaxAgeLabel shows it
                        // alone.
                        return String.Format(Resource.MaxAgeLabel, this.MaxAge);
                    }
                }
                else
                {
                    // Neither bound is set, so AddRangeLabel is returned without formatting.
                    return Resource.AddRangeLabel;
                }
            }
        }

        #endregion
    }
}
