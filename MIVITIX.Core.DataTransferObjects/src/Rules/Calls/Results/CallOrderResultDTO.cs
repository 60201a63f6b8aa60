/*
 * Presents one test result of an order along with the calls and organisms recorded for it.
 * Read-only properties choose what to show from the test type and the result type: ResultText,
 * ResultRounded, RxVerificationOrFlag and ReferenceRangeOrCutOff. ResultRounded parses Result as a
 * decimal and rounds it to ResultScale. It falls back to GetResult's raw text when parsing fails
 * or the result type is not in the rounded set.
 */
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace MIVITIX.Core.DataTransferObjects.Rules.Calls.Results
{
    public class CallOrderResultDTO : LISDTO
    {
        public int TestId { get; set; }
        public string Code { get; set; }
        public string Name { get; set; }
        public string Flag { get; set; }
        public string MicroFlag { get; set; }
        public string ReportAs { get; set; }
        public string Cutoff { get; set; }
        public ResultType ResultType { get; set; }
        public string MeasuringUnit { get; set; }
        public TestType Type { get; set; }
        public IEnumerable<CallResultDTO> Calls { get; set; }
        public IEnumerable<CallOrganismDTO> Organisms { get; set; }

        public string ReferenceRange { get; set; }
        public string ToxicologyVerificationValue { get; set; }
        public string Result { get; set; }
        public int ResultScale { get; set; }

        public string Comment { get; set; }
        public string OrderCode { get; set; }
        public int TestGroupSort { get; set; }
        public int TestSort { get; set; }
        public int OrderId { get; set; }
        /// <summary>
        /// HasCall is false both when Calls is null and when it is empty.
        /// </summary>
        public bool HasCall => Calls != null && Calls.Any();

        public decimal? DecimalResult
        {
            get
            {
                // TryParse uses the current culture, so text such as "1,5" can parse differently
                // by locale, and text that does not parse gives null.
                if (decimal.TryParse(Result, out decimal result))
                    return result;
                return null;
            }
            set
            {
                // Setting null clears Result; a value is written with decimal's current-culture
                // ToString.
                Result = value.HasValue ? value.ToString() : null;
            }
        }

        public string RxVerificationOrFlag
        {
            get
            {
                // For toxicology Alpha_Clinical_Lab results, the verification value is matched
                // against the upper-cased enum names. "POSITIVE" returns RxNormalLabel and
                // "NEGATIVE" returns RxAbnormalLabel; anything else, including lowercase text,
                // gives an empty string.
                if (Type == TestType.Toxicology)
                {
                    if (ResultType == ResultType.Alpha_Clinical_Lab)
                    {
                        if (ToxicologyVerificationValue == Enum.GetName(typeof(ToxicologyRxVerification), ToxicologyRxVerification.Positive)?.ToUpper(CultureInfo.InvariantCulture))
                            return RxNormalLabel;
                        if (ToxicologyVerificationValue == Enum.GetName(typeof(ToxicologyRxVerification), ToxicologyRxVerification.Negative)?.ToUpper(CultureInfo.InvariantCulture))
                            return RxAbnormalLabel;
                        return string.Empty;
                    }
                    return Flag;
                }

                // Outside toxicology, microbiology alpha results show MicroFlag and every other
                // case shows Flag.
                if (ResultType == ResultType.Alpha_Microbiology)
                    return MicroFlag;

                return Flag;
            }
        }
        public string RxAbnormalLabel { get; set; }
        public string RxNormalLabel { get; set; }

        public dynamic ReferenceRangeOrCutOff
        {
            get
            {
                // Both branches return strings even though the property is typed dynamic.
                if (ResultType == ResultType.Alpha_Clinical_Lab)
                    return Cutoff;
                else
                    return ReferenceRange;
            }
        }
        public string ResultText
        {
            get
            {
                // Microbiology shows the raw Result for Alpha_Text; otherwise it joins organism
                // names with "; ", which needs Organisms to be set. Test types not listed give an
                // empty string.
                if (Type == TestType.Serology || Type == TestType.Pathology)
                    return ReportAs;
                else if (Type == TestType.TextualDecimal || Type == TestType.NumericDecimal)
                    return ResultRounded;
                else if (Type == TestType.Microbiology)
                    return ResultType == ResultType.Alpha_Text ? Result : string.Join("; ", Organisms.Select(x => x.Name));
                return string.Empty;
            }
        }
        public string ResultRounded
        {
            get
            {
                // Example: Result "2.456" with ResultScale 2 and type Numeric gives "2.46" in
                // invariant format, while "Positive" gives null here and so falls back to
                // GetResult.
                var roundedResult = ResultRoundedInDecimal();
                return roundedResult == null ? GetResult() : roundedResult.Value.ToString(CultureInfo.InvariantCulture);
            }
        }
        public dynamic CallRulesText
        {
            get
            {
                // Groups calls by rule id and name so each rule appears once, then joins the names
                // with "; ". For example, calls under rules A, A and B give "A; B". Calls must not
                // be null.
                var calls = Calls.GroupBy(t => new { t.CallRuleId, t.CallRuleName });
                return string.Join("; ", calls.Select(t => t.Key.CallRuleName));
            }
        }
        public string GetResultToolTip()
        {
            // When Result does not parse, DecimalResult is null and the text becomes "Calculated
            // Concentration= ".
            if (Type == TestType.Serology || Type == TestType.Toxicology)
                return $"Calculated Concentration= {DecimalResult}";

            return string.Empty;
        }
        /// <summary>
        /// ResultRounded falls back to this, so for Antibiotic, Susceptibility and Organism tests
        /// ResultRounded can be null.
        /// </summary>
        public string GetResult()
        {
            //cultures and sensitivity
            if (Type == TestType.Antibiotic || Type == TestType.Susceptibility || Type == TestType.Organism)
                return null;
            if (Type == TestType.Serology || Type == TestType.Pathology)
                return ReportAs;
            return Result;
        }
        /// <summary>
        /// Returns the rounded result, using the scale
        /// </summary>
        /// <returns>Rounded result or null</returns>
        public decimal? ResultRoundedInDecimal()
        {
            // Result types not listed here return null even when Result is numeric, which sends
            // ResultRounded to GetResult.
            switch (ResultType)
            {
                case ResultType.Alpha:
                case ResultType.Calculated:
                case ResultType.Count:
                case ResultType.NoValue:
                case ResultType.Numeric:
                case ResultType.Scale:
                case ResultType.Alpha_Clinical_Lab:
                    // A negative ResultScale means 9 places. Math.Round rounds midpoints to even,
                    // so 2.125 at scale 2 gives 2.12, and it accepts only 0 to 28 decimals.
                    var scale = ResultScale >= 0 ? ResultScale : 9;
                    return DecimalResult == null ? null : Math.Round(DecimalResult.Value, scale);
            }
            return null;
        }

        // Read by the desktop screens (010); nothing in this model fills them yet.
        public int CallOrderId { get; set; }
        public string Rule { get; set; }
    }
}
