/*
 * Models one cut-off rule: a sign and a decimal comparer that test a numeric result, plus what to
 * report when the rule applies. IsMatch decides whether a value falls on the rule's side of
 * ResultComparer, and GetDisplayResult builds the reported result. GetCutOffText and
 * GetCutOffDescription describe the threshold, preferring the literal CutOff text when one is set.
 * GetSignText and GetSignPriority map the same Sign to a display string and a numeric weight.
 */
using System;
using System.Globalization;
using MIVITIX.Core.DataTransferObjects;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Utils;

namespace App.Billing
{
    internal class SpecificCutRule : LISDTO
    {
        /// <summary>
        /// In GetDisplayResult this chooses between echoing the measured value with its unit and
        /// reporting the fixed ReportAs or Result text.
        /// </summary>
        private bool useInterfaceResult;
        private MIVITIX.Core.Shared.Enums.SpecificCutResultType result;
        private MIVITIX.Core.Shared.Enums.SpecificCutOffFlag? flag;
        private string reportAs;
        private string cutOff;
        private Decimal resultComparer;
        private MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign sign;
        private string comment;
        private string unitOfMeasure;

        public SpecificCutRule()
        {
        }

        public bool UseInterfaceResult
        {
            get
            {
                return this.useInterfaceResult;
            }
            set
            {
                this.useInterfaceResult = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.SpecificCutResultType Result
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

        public MIVITIX.Core.Shared.Enums.SpecificCutOffFlag? Flag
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

        public string ReportAs
        {
            get
            {
                return this.reportAs;
            }
            set
            {
                this.reportAs = value;
            }
        }

        public string CutOff
        {
            get
            {
                return this.cutOff;
            }
            set
            {
                this.cutOff = value;
            }
        }

        public Decimal ResultComparer
        {
            get
            {
                return this.resultComparer;
            }
            set
            {
                this.resultComparer = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign Sign
        {
            get
            {
                return this.sign;
            }
            set
            {
                this.sign = value;
            }
        }

        public string Comment
        {
            get
            {
                return this.comment;
            }
            set
            {
                this.comment = value;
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
        /// With Sign CRFS_LESS_THAN_OR_EQUAL and ResultComparer 50, a value of 50 matches while
        /// 50.01 does not. A Sign outside the five listed values throws
        /// ArgumentOutOfRangeException, so the rule must hold a defined sign before this is called.
        /// </summary>
        public bool IsMatch(Decimal value)
        {
            switch (this.Sign)
            {
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_LESS_THAN:
                    return value < this.ResultComparer;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_GREATER_THAN:
                    return value > this.ResultComparer;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_LESS_THAN_OR_EQUAL:
                    return value <= this.ResultComparer;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_GREATER_THAN_OR_EQUAL:
                    return value >= this.ResultComparer;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_EQUAL:
                    return value == this.ResultComparer;
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }

        public string GetDisplayResult(Decimal value)
        {
            if (!this.UseInterfaceResult)
            {
                // A non-empty ReportAs wins and is upper-cased. Otherwise the Result enum is
                // turned into text by EnumUtils.ValueToString.
                return !string.IsNullOrEmpty(this.ReportAs) ? this.ReportAs.ToUpper() : MIVITIX.Core.Shared.Utils.EnumUtils.ValueToString<MIVITIX.Core.Shared.Enums.SpecificCutResultType>(this.Result, true);
            }
            // The value is written with the invariant culture, so it uses a period as the decimal
            // separator whatever the current culture.
            return string.Format(ResourceStrings.GetString2(6470), value.ToString(CultureInfo.InvariantCulture), this.UnitOfMeasure);
        }

        public string GetCutOffText()
        {
            // The literal CutOff is joined to the unit with no separator, so a CutOff of 50 with
            // unit ng/mL gives 50ng/mL.
            if (!string.IsNullOrEmpty(this.CutOff))
                return this.CutOff + this.UnitOfMeasure;
            // Without CutOff text, the comparer goes through the same pattern 6470 as
            // GetDisplayResult, but here string.Format applies the current culture.
            return string.Format(ResourceStrings.GetString2(6470), this.ResultComparer, this.UnitOfMeasure);
        }

        public string GetCutOffDescription()
        {
            // Dividing by one written with 28 decimal places drops trailing zeros from the
            // decimal, so a comparer stored as 50.00 appears as 50. This text is built first but
            // is returned only when CutOff is empty, prefixed by resource 6483. Otherwise CutOff
            // is returned as it stands.
            string text = string.Format(ResourceStrings.GetString2(6067), this.GetSignText(), this.ResultComparer / 1.0000000000000000000000000000m);
            return string.IsNullOrEmpty(this.CutOff) ? ResourceStrings.GetString2(6483) + text : this.CutOff ?? "";
        }

        /// <summary>
        /// An unknown sign gives an empty string here rather than throwing as IsMatch does, so the
        /// description still builds.
        /// </summary>
        public string GetSignText()
        {
            switch (this.Sign)
            {
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_LESS_THAN:
                    return ResourceStrings.GetString2(6432);
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_GREATER_THAN:
                    return ResourceStrings.GetString2(6435);
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_LESS_THAN_OR_EQUAL:
                    return ResourceStrings.GetString2(6443);
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_GREATER_THAN_OR_EQUAL:
                    return ResourceStrings.GetString2(6438);
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_EQUAL:
                    return ResourceStrings.GetString2(6500);
                default:
                    return "";
            }
        }

        /// <summary>
        /// Equality weighs 0, the inclusive bounds 1 and 2, and the strict bounds 3 and 4. An
        /// undefined sign gets int.MaxValue, so any ascending ordering by this weight puts it after
        /// all five.
        /// </summary>
        public int GetSignPriority()
        {
            switch (this.Sign)
            {
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_EQUAL:
                    return 0;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_LESS_THAN_OR_EQUAL:
                    return 1;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_GREATER_THAN_OR_EQUAL:
                    return 2;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_LESS_THAN:
                    return 3;
                case MIVITIX.Core.Shared.Enums.ClinicalRangeSpecificCutSign.CRFS_GREATER_THAN:
                    return 4;
                default:
                    return int.MaxValue;
            }
        }
    }
}
