/*
 * Holds the interpreted outcome of a result: its text, alphabetic flag, reference range text,
 * report comment and the date from which it applies. IsCurrent combines the Active flag inherited
 * from LISDTO with EffectiveDate to say whether the interpretation is in force now.
 */
using System;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    internal class ResultInterpretation : LISDTO
    {
        private string result;
        private MIVITIX.Core.Shared.Enums.ResultFlagAlpha flag;
        /// <summary>
        /// The range is stored as ready text, not as numeric bounds, so no range check can be made
        /// from it here.
        /// </summary>
        private string referenceRange;
        private string reportComment;
        private DateTime effectiveDate;

        public ResultInterpretation()
        {
        }

        public string Result
        {
            get
            {
                return this.result;
            }
            set
            {
                this.result = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.ResultFlagAlpha Flag
        {
            get
            {
                return this.flag;
            }
            set
            {
                this.flag = value;
            }
        }

        public string ReferenceRange
        {
            get
            {
                return this.referenceRange;
            }
            set
            {
                this.referenceRange = value;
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

        /// <summary>
        /// This is true only when Active is set and EffectiveDate is not later than the local
        /// DateTime.Now. An unset EffectiveDate is DateTime.MinValue, so an active record with no
        /// date counts as current. One dated a second in the future does not.
        /// </summary>
        public bool IsCurrent
        {
            get
            {
                if (this.Active)
                    return this.EffectiveDate <= DateTime.Now;
                else
                    return false;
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
    }
}
