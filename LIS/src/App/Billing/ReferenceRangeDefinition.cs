/*
 * Describes the reference interval for one test: normal and critical bounds, the gender, age span
 * and effective date it applies to, and the report comment and unit that go with it. Its one
 * behaviour, FormatRange, turns the normal bounds into display text chosen by result type. That
 * method reads the number format and the surrounding wording from ResourceStrings.GetString2. Only
 * NormalFrom and NormalTo feed that text, and the other members are carried as data for callers.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class ReferenceRangeDefinition : LISDTO
    {
        /// <summary>
        /// The normal bounds are nullable, so a definition can be open on one side. FormatRange
        /// falls back to the no-range text when a side it needs is null.
        /// </summary>
        private decimal? normalFrom;
        private decimal? normalTo;
        /// <summary>
        /// Critical bounds are stored alongside the normal ones, but FormatRange does not read
        /// them.
        /// </summary>
        private decimal? criticalFrom;
        private decimal? criticalTo;
        private MIVITIX.Core.Shared.Enums.Gender gender;
        private DateTime effectiveDate;
        /// <summary>
        /// Age bounds use the Age complex type rather than a number, and nothing in this class
        /// compares against them.
        /// </summary>
        private MIVITIX.Core.Domain.Data.ComplexTypes.Age minAge;
        private MIVITIX.Core.Domain.Data.ComplexTypes.Age maxAge;
        private int testId;
        private string reportComment;
        private string unitOfMeasure;

        public ReferenceRangeDefinition()
        {
        }

        public decimal? NormalFrom
        {
            get
            {
                return this.normalFrom;
            }
            set
            {
                this.normalFrom = value;
            }
        }

        public decimal? NormalTo
        {
            get
            {
                return this.normalTo;
            }
            set
            {
                this.normalTo = value;
            }
        }

        public decimal? CriticalFrom
        {
            get
            {
                return this.criticalFrom;
            }
            set
            {
                this.criticalFrom = value;
            }
        }

        public decimal? CriticalTo
        {
            get
            {
                return this.criticalTo;
            }
            set
            {
                this.criticalTo = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.Gender Gender
        {
            get
            {
                return this.gender;
            }
            set
            {
                this.gender = value;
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

        public MIVITIX.Core.Domain.Data.ComplexTypes.Age MinAge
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

        public MIVITIX.Core.Domain.Data.ComplexTypes.Age MaxAge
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

        public int TestId
        {
            get
            {
                return this.testId;
            }
            set
            {
                this.testId = value;
            }
        }

        public string ReportComment
        {
            get
            {
                return this.reportComment;
            }
            set
            {
                this.reportComment = value;
            }
        }

        public string UnitOfMeasure
        {
            get
            {
                return this.unitOfMeasure;
            }
            set
            {
                this.unitOfMeasure = value;
            }
        }

        /// <summary>
        /// Each present bound is formatted with a numeric format made of resource 6448 followed by
        /// the decimals count, so decimals 2 appends the digit 2 to that prefix. An absent bound
        /// stays null. The result type then decides which bounds are needed. RT_RANGE needs both
        /// and joins them through pattern 6451. The upper-limit types need only NormalTo, and the
        /// lower-limit types need only NormalFrom. Each of these is joined through pattern 6067
        /// with a sign string.
        /// </summary>
        public string FormatRange(
          MIVITIX.Core.Shared.Enums.ResultType resultType,
          int decimals)
        {
            string fromText;
            decimal? rangeValue;
            string formattedFrom;
            if (!this.NormalFrom.HasValue)
            {
                formattedFrom = null;
            }
            else
            {
                rangeValue = this.NormalFrom;
                decimal number = rangeValue.Value;
                // No format provider is passed, so the decimal separator follows the current
                // culture of the running thread.
                formattedFrom = number.ToString(ResourceStrings.GetString2(6448) + decimals.ToString());
            }
            fromText = formattedFrom;
            string toText;
            if (!this.NormalTo.HasValue)
            {
                toText = null;
            }
            else
            {
                rangeValue = this.NormalTo;
                decimal number = rangeValue.Value;
                toText = number.ToString(ResourceStrings.GetString2(6448) + decimals.ToString());
            }

            // For example, RT_RANGE with NormalFrom 3.5 and NormalTo null returns the no-range
            // text rather than a half range.
            switch (resultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.RT_RANGE:
                    if (fromText != null && toText != null)
                        return string.Format(ResourceStrings.GetString2(6451), fromText, toText);
                    // The text for a missing bound is the enum name RFA_NORANGE upper-cased, which
                    // is already upper case, so the result is literally RFA_NORANGE.
                    return MIVITIX.Core.Shared.Enums.ResultFlagNumeric.RFA_NORANGE.ToString().ToUpper();
                // The upper-limit cases use sign strings 6432 and 6443, the ones
                // SpecificCutRule.GetSignText returns for less-than and less-than-or-equal. The
                // lower-limit cases below use 6435 and 6438, its greater-than and
                // greater-than-or-equal strings.
                case MIVITIX.Core.Shared.Enums.ResultType.RT_UPPER_LIMIT_REFERENCE:
                    if (toText != null)
                        return string.Format(ResourceStrings.GetString2(6067), ResourceStrings.GetString2(6432), toText);
                    return MIVITIX.Core.Shared.Enums.ResultFlagNumeric.RFA_NORANGE.ToString().ToUpper();
                case MIVITIX.Core.Shared.Enums.ResultType.RT_UPPER_LIMIT_REJECTION:
                    if (toText != null)
                        return string.Format(ResourceStrings.GetString2(6067), ResourceStrings.GetString2(6443), toText);
                    return MIVITIX.Core.Shared.Enums.ResultFlagNumeric.RFA_NORANGE.ToString().ToUpper();
                case MIVITIX.Core.Shared.Enums.ResultType.RT_LOWER_LIMIT_REFERENCE:
                    if (fromText != null)
                        return string.Format(ResourceStrings.GetString2(6067), ResourceStrings.GetString2(6435), fromText);
                    return MIVITIX.Core.Shared.Enums.ResultFlagNumeric.RFA_NORANGE.ToString().ToUpper();
                case MIVITIX.Core.Shared.Enums.ResultType.RT_LOWER_LIMIT_REJECTION:
                    if (fromText != null)
                        return string.Format(ResourceStrings.GetString2(6067), ResourceStrings.GetString2(6438), fromText);
                    return MIVITIX.Core.Shared.Enums.ResultFlagNumeric.RFA_NORANGE.ToString().ToUpper();
                default:
                    // Returning empty here, rather than RFA_NORANGE, separates an unhandled result
                    // type from a missing bound.
                    return string.Empty;
            }
        }
    }
}
