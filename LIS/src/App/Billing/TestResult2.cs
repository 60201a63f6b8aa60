/*
 * Keeps one test's result on an order next to a Source* copy of the stored values, and derives
 * flags, reference ranges, display text and delta-check hits from the range collections it
 * carries. The *Changed properties compare each current field with its Source* partner.
 * RevertToSource copies those partners back and then recomputes. ApplyClinicalRange and
 * UpdateReferenceRange both dispatch on ResultType and share three range pickers. These pickers
 * choose a range by effective date, patient age and gender, or by how close a cut rule is to the
 * numeric result. Flags depend on both Result and Symbol, so both must hold their final values
 * before ApplyClinicalRange or GetFlagForValue runs.
 */
using System;
using MIVITIX.Core.BusinessLogic.Utils;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Shared.Enums;

namespace App.Billing
{
    /// <summary>
    /// A mutable result record: the plain properties hold current state, and the computed region
    /// reads them without storing anything except through the NumericResult and
    /// ToxicologyVerification setters.
    /// </summary>
    internal class TestResult2 : LISEntity
    {
        /// <summary>
        /// Leaves every collection null. Most range and delta methods call LINQ directly on
        /// NumericClinicalRanges, TiterClinicalRanges, SpecificCutOffClinicalRanges,
        /// OpenClinicalRanges and DeltaChecks, so these must be assigned before those methods run.
        /// </summary>
        public TestResult2()
        {
        }

        #region "Props"

        public bool            Deleted                         { get; set; }
        public RatioFormula?   RatioFormula                    { get; set; }
        public int             TestId                          { get; set; }
        public string          Code                            { get; set; }
        public string          Name                            { get; set; }
        public string          ShortName                       { get; set; }
        /// <summary>
        /// Holds the string form of a ResultFlagNumeric or ResultFlagAlpha value. IsFlagAbnormal
        /// converts it back with EnumHelper.StringToValue.
        /// </summary>
        public string          Flag                            { get; set; }
        /// <summary>
        /// Toxicology display text from the chosen cut rule. ResetComputedValues clears it whenever
        /// no rule applies.
        /// </summary>
        public string          ReportAs                        { get; set; }
        public string          Cutoff                          { get; set; }
        public int?            WorksheetId                     { get; set; }
        public ResultType      ResultType                      { get; set; }
        public string          MeasuringUnit                   { get; set; }
        public string          ClinicalRangeComment            { get; set; }
        public TestType        Type                            { get; set; }
        public int             RunNumber                       { get; set; }
        /// <summary>
        /// Toxicology cut rules. GetAgeRangeForResult picks the closest matching rule, and
        /// ValidateSpecificCutOff counts the active ones.
        /// </summary>
        public IEnumerable<SpecificCutRule>            SpecificCutOffClinicalRanges          { get; set; }
        /// <summary>
        /// Alpha rules, matched by exact string equality of their Result to this Result. ResetAlpha
        /// tolerates a null collection, but GetFlagForValue needs it non-null for Alpha.
        /// </summary>
        public IEnumerable<ResultInterpretation>       AlphaClinicalRanges                   { get; set; }
        public IEnumerable<TestMetadata>               OpenClinicalRanges                    { get; set; }
        public IEnumerable<ReferenceRangeDefinition>   NumericClinicalRanges                 { get; set; }
        /// <summary>
        /// Normal and Critical are texts in a form like 1:80. Only the integer after the colon is
        /// compared.
        /// </summary>
        public IEnumerable<GenderAgeReferenceRange> TiterClinicalRanges { get; set; }
        public IEnumerable<int> DocumentIds { get; set; }
        public int? ParentId { get; set; }
        public UpdatedResultAdditionalInfo UpdatedResultAdditionalInfo { get; set; }
        public ResultAdditionalInfo CriticalResultData { get; set; }
        public IEnumerable<AlertRule> UnreportableResults { get; set; }
        public string          ReferenceRange                  { get; set; }
        public IEnumerable<int> OrderMedicationIds { get; set; }
        public IEnumerable<int> MedicationIds { get; set; }
        public string RxNormalLabel { get; set; }
        public string RxAbnormalLabel { get; set; }
        /// <summary>
        /// Stored text of the toxicology verification enum. An empty value stands for
        /// NoVerifictionRanges, which is how the private ToxicologyVerification property reads and
        /// writes it.
        /// </summary>
        public string          ToxicologyVerificationValue     { get; set; }
        /// <summary>
        /// Raw result text. NumericResult parses it as a decimal. Titer code expects a colon and
        /// reads the part after it.
        /// </summary>
        public string          Result                          { get; set; }
        /// <summary>
        /// Decimal places used for rounding and range formatting. A negative value is treated as 9
        /// by GetRoundedResult and UpdateReferenceRange.
        /// </summary>
        public int             ResultScale                     { get; set; }
        /// <summary>
        /// Candidate rules for ApplyDeltaCheck. They are tried newest EffectiveDate first, and the
        /// first hit goes into DeltaCheck.
        /// </summary>
        public IEnumerable<AlertRule2> DeltaChecks { get; set; }
        public AlertRule2 DeltaCheck { get; set; }
        public string          Comment                         { get; set; }

        public int? ValidRunId { get; set; }

        public int?            PatientId                       { get; set; }
        public bool            Updated                         { get; set; }
        public string LockedUserName { get; set; }
        public string          OrderCode                       { get; set; }
        public bool            MarkedForReRun                  { get; set; }
        public int             TestGroupSort                   { get; set; }
        public int             TestSort                        { get; set; }
        public bool            Reviewed                        { get; set; }
        public bool            Released                        { get; set; }
        public int             OrderId                         { get; set; }
        public DateTime        OrderCollectionDate             { get; set; }
        public int             Level                           { get; set; }
        public DateTime?       ReviewedDate                    { get; set; }
        public int?            ReleasedById                    { get; set; }
        public DateTime?       ReleasedDate                    { get; set; }
        public TestStatus      Status                          { get; set; }
        public string          Symbol                          { get; set; }
        public string          TestCode                        { get; set; }
        /// <summary>
        /// When null, only ranges whose MinAge and MaxAge are both zero can match. A zero bound
        /// means that side is open.
        /// </summary>
        public Age             PatientAge                      { get; set; }
        /// <summary>
        /// When null, the range pickers return only a Gender.NA range.
        /// </summary>
        public Gender?         PatientGender                   { get; set; }
        public List<ResultRecord> TestRuns                     { get; set; }
        public string          TestRunComment                  { get; set; }
        /// <summary>
        /// The Source* values are the baseline for every *Changed property. RevertToSource restores
        /// Result, Comment, DocumentIds, Symbol and MarkedForReRun from them. SourceFlag and
        /// SourceReleased are not copied back.
        /// </summary>
        public string SourceTestRunComment { get; set; }
        public string AlphaResultCode { get; set; }
        public string          SourceSymbol                    { get; set; }
        public string          SourceResult                    { get; set; }
        public string          SourceComment                   { get; set; }
        public string          SourceFlag                      { get; set; }
        public bool            SourceMarkedForReRun            { get; set; }
        public IEnumerable<int> SourceDocumentIds { get; set; }
        public bool            SourceReleased                  { get; set; }

        #endregion

        #region "Computed"

        /// <summary>
        /// Deleted and Updated count as changes on their own. Released and MarkedForReRun do not
        /// take part.
        /// </summary>
        public bool HasChanges               { get { return (ResultChanged || CommentChanged || Deleted || Updated || SymbolChanged || DocumentIdsChanged || FlagChanged); } }
        /// <summary>
        /// Ordinal comparison is case-sensitive and treats null as lower than any string. A null
        /// Result against an empty SourceResult therefore counts as changed.
        /// </summary>
        public bool ResultChanged            { get { return string.CompareOrdinal(Result, SourceResult) != 0; } }
        /// <summary>
        /// Only the fields that decide the displayed outcome count here. Comment and document
        /// changes are excluded.
        /// </summary>
        public bool IsResultStateChanged     { get { return (ResultChanged || SymbolChanged || FlagChanged); } }
        public bool CommentChanged           { get { return string.CompareOrdinal(Comment, SourceComment) != 0; } }
        public bool SymbolChanged            { get { return string.CompareOrdinal(Symbol, SourceSymbol) != 0; } }
        public bool DocumentIdsChanged
        {
            get
            {
                // Order does not matter: source {1,2} against current {2,1} is unchanged.
                // Intersect works on distinct values, so source {1,1} against current {1,1} gives
                // 2 == 2 counts but an intersect count of 1, which reports a change. A null
                // current list against a non-empty source reports no change.
                return ((SourceDocumentIds == null && DocumentIds != null && DocumentIds.Any()) ||
                    (SourceDocumentIds != null && DocumentIds != null &&
                    (SourceDocumentIds.Count() != DocumentIds.Count() ||
                        SourceDocumentIds.Intersect(DocumentIds).Count() != SourceDocumentIds.Count())));
            }
        }
        /// <summary>
        /// True even when ReportComments is empty but not null.
        /// </summary>
        public bool HasReportComments { get { return UpdatedResultAdditionalInfo != null && UpdatedResultAdditionalInfo.ReportComments != null; } }
        /// <summary>
        /// Fixed text; it is not looked up in ResourceStrings like the validation messages.
        /// </summary>
        public string DeltaCheckText { get { if (DeltaCheck == null) return string.Empty; else return "Result out of Delta Check"; } }
        public decimal? NumericResult
        {
            get
            {
                // Decimal.TryParse without a culture uses the current culture. Null, empty or
                // non-numeric text all give null.
                if (Decimal.TryParse(Result, out var d))
                    return d;
                else
                    return null;
            }
            set
            {
                // Setting null clears Result. Other values are written with the current culture's
                // ToString, whereas DisplayResult formats with the invariant culture.
                Result = value?.ToString();
            }
        }
        private ToxicologyRxVerification ToxicologyVerification
        {
            get
            {
                return !string.IsNullOrEmpty(ToxicologyVerificationValue) ?
                    MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<ToxicologyRxVerification>(ToxicologyVerificationValue) :
                    ToxicologyRxVerification.NoVerifictionRanges;
            }
            set
            {
                ToxicologyVerificationValue = value == ToxicologyRxVerification.NoVerifictionRanges ? string.Empty : MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(value);
            }
        }
        /// <summary>
        /// For toxicology, the flag shown is the configured Rx label chosen by the verification
        /// value, and empty when no verification applies. All other types show the stored Flag.
        /// </summary>
        public string DisplayFlag
        {
            get
            {
                switch (ResultType)
                {
                    case ResultType.Toxicology:
                        switch (ToxicologyVerification)
                        {
                            case ToxicologyRxVerification.Normal:
                                return RxNormalLabel;
                            case ToxicologyRxVerification.Abnormal:
                                return RxAbnormalLabel;
                            default:
                                return string.Empty;
                        }
                    default:
                        return Flag;
                }
            }
        }
        public string DisplayResult
        {
            get
            {
                // GetRoundedResult yields a value only for the numeric-style types plus
                // ConcatAlpha and Toxicology. For example, Result 3.14159 with scale 2 shows as
                // 3.14, formatted invariantly.
                decimal? result = GetRoundedResult();
                // Without a rounded number, the raw Result is shown, or null for Panel, Profile
                // and Group tests.
                if (result == null) return GetResultForDisplay(); else return result.Value.ToString(System.Globalization.CultureInfo.InvariantCulture);
            }
        }

        public bool HasResult { get { return (!string.IsNullOrEmpty(Result)); } }
        public bool HasSourceResult { get { return (!string.IsNullOrEmpty(SourceResult)); } }
        /// <summary>
        /// Only alert-level flags count as abnormal. A plain High or Low numeric flag returns
        /// false, and Alpha counts only HighAlert. Types outside the two cases return false.
        /// </summary>
        public bool IsFlagAbnormal
        {
            get
            {
                if (string.IsNullOrEmpty(Flag)) return false;
                switch (ResultType)
                {
                    case ResultType.Numeric:
                    case ResultType.ConcatNumeric:
                    case ResultType.Ratio:
                    case ResultType.NumericWithLess:
                    case ResultType.NumericWithGreater:
                    case ResultType.Titer:
                        {
                            var flg = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<ResultFlagNumeric>(Flag);
                            return flg == ResultFlagNumeric.HighAlert || flg == ResultFlagNumeric.LowAlert;
                        }
                    case ResultType.Alpha:
                        {
                            var flg = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.StringToValue<ResultFlagAlpha>(Flag);
                            return flg == ResultFlagAlpha.HighAlert;
                        }
                }
                return false;
            }
        }
        public string DisplaySymbolResult
        {
            get
            {
                // Symbol is prefixed with a space, so Symbol < and result 5 give "< 5".
                if (string.IsNullOrEmpty(Symbol))
                    return DisplayResult;
                else
                    return Symbol + " " + DisplayResult;
            }
        }

        public bool HasDocuments
        {
            get
            {
                // False when DocumentIds is null. RevertToSource can copy a null
                // SourceDocumentIds into it.
                return DocumentIds != null && DocumentIds.Any();
            }
        }
        public bool FlagChanged              { get { return string.CompareOrdinal(SourceFlag, Flag) != 0; } }
        /// <summary>
        /// Kept apart from HasChanges, so a release-only change does not make HasChanges true.
        /// </summary>
        public bool ReleasedChanged          { get { return SourceReleased != Released; } }
        public bool IsLocked                 { get { return !string.IsNullOrEmpty(LockedUserName); } }
        #endregion

        #region "Methods"
        public string GetResult()
        {
            return Result;
        }

        /// <summary>
        /// Returns a resource message describing the first problem, or an empty string when valid.
        /// Only toxicology results are checked.
        /// </summary>
        public string ValidateSpecificCutOff()
        {
            if (ResultType == ResultType.Toxicology)
            {
                if (string.IsNullOrEmpty(GetResult()))
                    return ResourceStrings.GetString2(6249);
                // Needs a non-null rule collection. A toxicology result with no active rule is
                // rejected.
                if (SpecificCutOffClinicalRanges.Count(a => a.Active) == 0)
                    return ResourceStrings.GetString2(6314);
            }
            return "";
        }

        public string GetResultForDisplay()
        {
            if (Type == TestType.Panel || Type == TestType.Profile || Type == TestType.Group)
                return null;
            return Result;
        }

        /// <summary>
        /// Clears only these four derived fields. ClinicalRangeComment and ReferenceRange keep
        /// whatever they held before.
        /// </summary>
        private void ResetComputedValues()
        {
            Flag = string.Empty;
            ReportAs = string.Empty;
            Cutoff = string.Empty;
            AlphaResultCode = string.Empty;
        }
        /// <summary>
        /// ConcatAlpha and the types not listed leave all derived values untouched. The chosen
        /// Reset method reads the current Result and Symbol.
        /// </summary>
        public void ApplyClinicalRange()
        {
            switch (ResultType)
            {
                case ResultType.Numeric:
                case ResultType.ConcatNumeric:
                case ResultType.Ratio:
                case ResultType.NumericWithLess:
                case ResultType.NumericWithGreater:
                    ResetNumeric();
                    break;
                case ResultType.Alpha:
                    ResetAlpha();
                    break;
                case ResultType.Toxicology:
                    ResetSpecificCutOff();
                    break;
                case ResultType.Titer:
                    ResetTiter();
                    break;
                case ResultType.ConcatAlpha:
                    break;
            }
        }

        /// <summary>
        /// The order matters: ApplyClinicalRange runs last so the recomputed Flag and range comment
        /// match the restored Result and Symbol. Flag is recomputed rather than copied from
        /// SourceFlag.
        /// </summary>
        public void RevertToSource()
        {
            Result = SourceResult;
            Comment = SourceComment;
            DocumentIds = SourceDocumentIds;
            Symbol = SourceSymbol;
            Updated = false;
            Deleted = false;
            MarkedForReRun = SourceMarkedForReRun;
            ApplyClinicalRange();
        }

        /// <summary>
        /// Sets Flag from the age- and gender-matched range. When no range matches or Result is not
        /// a decimal, the derived fields are cleared instead.
        /// </summary>
        private void ResetNumeric()
        {
            if (!string.IsNullOrEmpty(Result))
            {
                var selectedAgeRange = GetNumericRangeForResult();
                if (selectedAgeRange == null || !NumericResult.HasValue)
                {
                    ResetComputedValues();
                }
                else
                {
                    // NumericResult is read with .Value. A Result that is non-empty but not a
                    // decimal is handled above.
                    Flag = ValidateNumericResult(selectedAgeRange, NumericResult.Value).ValueToString();
                    // ClinicalRangeComment changes only when a range was found. On the reset path
                    // the old comment stays.
                    ClinicalRangeComment = selectedAgeRange.ReportComment;
                }
            }
            else
                ResetComputedValues();
        }
        /// <summary>
        /// Result must have an integer after a colon. ValidateNumericTiterResult splits on the
        /// colon and int.Parse throws otherwise.
        /// </summary>
        private void ResetTiter()
        {
            if (!string.IsNullOrEmpty(Result))
            {
                var selectedAgeRange = GetTiterRangeForResult();
                if (selectedAgeRange == null)
                {
                    ResetComputedValues();
                }
                else
                {
                    Flag = ValidateNumericTiterResult(selectedAgeRange, Result).ValueToString();
                    ClinicalRangeComment = selectedAgeRange.ReportComment;
                }
            }
            else
                ResetComputedValues();
        }

        /// <summary>
        /// Toxicology needs a numeric Result. Any non-numeric text, including an empty one, clears
        /// the derived fields.
        /// </summary>
        private void ResetSpecificCutOff()
        {
            if (NumericResult.HasValue)
            {
                var selectedCutOff = GetAgeRangeForResult();
                if (selectedCutOff == null)
                {
                    ResetComputedValues();
                }
                else
                {
                    // A cut rule without a Flag yields an empty Flag rather than a NoFlag string.
                    Flag = selectedCutOff.Flag?.ValueToString() ?? string.Empty;
                    ReportAs = NumericResult.HasValue ? selectedCutOff.GetDisplayResult(NumericResult.Value) : string.Empty;
                    Cutoff = selectedCutOff.GetCutOffText();
                    ClinicalRangeComment = selectedCutOff.Comment;
                }
            }
            else
                ResetComputedValues();
        }

        /// <summary>
        /// Matching is by exact, case-sensitive equality with a rule's Result. Text that matches no
        /// rule clears the derived fields.
        /// </summary>
        private void ResetAlpha()
        {
            if (!string.IsNullOrEmpty(Result))
            {
                var selectedAgeRange = AlphaClinicalRanges?.FirstOrDefault(c => c.Result == Result);
                if (selectedAgeRange == null)
                {
                    ResetComputedValues();
                }
                else
                {
                    Result = selectedAgeRange.Result;
                    Flag = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(selectedAgeRange.Flag);
                    // An empty rule reference range is stored as null. UpdateReferenceRange later
                    // turns a null into an empty string for Alpha.
                    ReferenceRange = String.IsNullOrEmpty(selectedAgeRange.ReferenceRange) ? null : selectedAgeRange.ReferenceRange;
                    ClinicalRangeComment = selectedAgeRange.ReportComment;
                    // AlphaResultCode carries the matched rule's Id as invariant text.
                    AlphaResultCode = Convert.ToString(selectedAgeRange.Id, CultureInfo.InvariantCulture);
                }
            }
            else
                ResetComputedValues();
        }
        /// <summary>
        /// Without a numeric result, the rule with the smallest ResultComparer is returned.
        /// Otherwise the result is the closest rule among those whose IsMatch accepts it. No
        /// effective-date filter is applied here.
        /// </summary>
        private SpecificCutRule GetAgeRangeForResult()
        {
            if (!NumericResult.HasValue)
                return SpecificCutOffClinicalRanges.OrderBy(a => a.ResultComparer).FirstOrDefault();
            decimal smallest = decimal.MaxValue; SpecificCutRule selectedAgeRange = null;
            foreach (var cr in SpecificCutOffClinicalRanges)
            {
                if (!cr.IsMatch(NumericResult.Value)) continue;
                var diff = Math.Abs(cr.ResultComparer - NumericResult.Value);
                // Ties keep the earlier rule unless a later one has a strictly lower
                // GetSignPriority. Example: result 60 with matching comparers 50 and 100 gives
                // differences 10 and 40, so the rule at 50 wins.
                if (diff < smallest || diff == smallest && selectedAgeRange != null && cr.GetSignPriority() < selectedAgeRange.GetSignPriority())
                {
                    smallest = diff;
                    selectedAgeRange = cr;
                }
            }
            return selectedAgeRange;
        }
        private ReferenceRangeDefinition GetNumericRangeForResult()
        {
            // Ranges effective after today are dropped. Sorting newest first makes every
            // FirstOrDefault below prefer the most recent range.
            var ranges = NumericClinicalRanges.Where(a => a.EffectiveDate <= DateTime.Today)
                .OrderByDescending(a => a.EffectiveDate).ToArray();
            if (!ranges.Any())
                return null;
            IEnumerable<ReferenceRangeDefinition> matchedRanges;
            if (PatientAge != null)
            {
                // A zero bound is open on that side. A range 0 to 10 matches any age up to 10, and
                // 0 to 0 matches every age.
                matchedRanges = ranges.Where(cr => (cr.MinAge.IsZero || cr.MinAge <= PatientAge) && (cr.MaxAge.IsZero || cr.MaxAge >= PatientAge));
            }
            else
            {
                // Without a patient age, only ranges with no age bounds qualify.
                matchedRanges = ranges.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);
                if (!matchedRanges.Any())
                {
                    // When no unbounded range exists, a synthetic NA range spans the widest normal
                    // band and has no critical bounds. For example, ranges 3–5 and 4–8 become 3–8.
                    // Gender is then not considered.
                    var normalFrom = ranges.Min(r => r.NormalFrom);
                    var normalTo = ranges.Max(r => r.NormalTo);
                    return new ReferenceRangeDefinition { NormalFrom = normalFrom, NormalTo = normalTo, Gender = Gender.NA };
                }
            }
            var range = matchedRanges.FirstOrDefault(cr => cr.Gender == Gender.NA);
            // With no patient gender, only an NA range is returned, or null if none matched.
            if (PatientGender == null) return range;
            switch (PatientGender.Value)
            {
                case Gender.Male:
                    // A gender-specific range wins over the NA range. Gender values other than
                    // Male and Female return null.
                    return matchedRanges.FirstOrDefault(cr => cr.Gender == Gender.Male) ?? range;
                case Gender.Female:
                    return matchedRanges.FirstOrDefault(cr => cr.Gender == Gender.Female) ?? range;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Uses the same selection rules as GetNumericRangeForResult, but applied to titer ranges.
        /// </summary>
        private GenderAgeReferenceRange GetTiterRangeForResult()
        {
            var ranges = TiterClinicalRanges.Where(a => a.EffectiveDate <= DateTime.Today)
                .OrderByDescending(a => a.EffectiveDate).ToArray();
            if (!ranges.Any())
                return null;
            IEnumerable<GenderAgeReferenceRange> matchedRanges;
            if (PatientAge != null)
            {
                matchedRanges = ranges.Where(cr => (cr.MinAge.IsZero || cr.MinAge <= PatientAge) && (cr.MaxAge.IsZero || cr.MaxAge >= PatientAge));
            }
            else
            {
                matchedRanges = ranges.Where(cr => cr.MinAge.IsZero && cr.MaxAge.IsZero);
                if (!matchedRanges.Any())
                {
                    // Normal is text, so Min compares strings, not titer values. Between 1:80 and
                    // 1:160 the smaller string is 1:160.
                    var minNormal = ranges.Min(r => r.Normal);
                    var normal = ranges.Select(a => new { a.Normal, a.NormalSign }).FirstOrDefault(r => r.Normal == minNormal);

                    // The synthetic titer range has no Critical value, so it can only produce
                    // normal-level flags.
                    return new GenderAgeReferenceRange { NormalSign = normal.NormalSign, Normal = normal.Normal, Gender = Gender.NA };
                }
            }
            var range = matchedRanges.FirstOrDefault(cr => cr.Gender == Gender.NA);
            if (PatientGender == null) return range;
            switch (PatientGender.Value)
            {
                case Gender.Male:
                    return matchedRanges.FirstOrDefault(cr => cr.Gender == Gender.Male) ?? range;
                case Gender.Female:
                    return matchedRanges.FirstOrDefault(cr => cr.Gender == Gender.Female) ?? range;
                default:
                    return null;
            }
        }
        private TestMetadata GetAlphaOpenClinicalRange()
        {
            // Filters against the current time rather than DateTime.Today. A range becomes usable
            // as soon as its EffectiveDate passes. Returns null when none qualifies.
            return OpenClinicalRanges.Where(a => a.EffectiveDate <= DateTime.Now)
                .OrderByDescending(a => a.EffectiveDate).FirstOrDefault();
        }

        public void UpdateStatus()
        {
            // A result without release is Entered, a released result is Released, and no result at
            // all is Waiting, whatever Released says.
            Status = HasResult ? (!Released ? TestStatus.Entered : TestStatus.Released) : TestStatus.Waiting;
        }

        public void UpdateReferenceRange()
        {
            // The early return keeps the existing ReferenceRange and MeasuringUnit for comments.
            // Without it, the default branch would overwrite them with N/A.
            if (ResultType == ResultType.Comments) return;
            switch (ResultType)
            {
                case ResultType.Numeric:
                case ResultType.ConcatNumeric:
                case ResultType.Ratio:
                case ResultType.NumericWithLess:
                case ResultType.NumericWithGreater:
                    var selectedAgeRange = GetNumericRangeForResult();
                    if (selectedAgeRange != null)
                    {
                        // The range is formatted with the result scale, and a negative scale
                        // becomes 9, the same rule as GetRoundedResult.
                        ReferenceRange = selectedAgeRange.FormatRange(ResultType, (ResultScale >= 0) ? ResultScale : 9);
                        MeasuringUnit = selectedAgeRange.UnitOfMeasure;
                        // The comment is replaced only when a range exists. The else branch clears
                        // ReferenceRange and MeasuringUnit but leaves the comment.
                        ClinicalRangeComment = selectedAgeRange.ReportComment;
                    }
                    else
                    {
                        ReferenceRange = MeasuringUnit = string.Empty;
                    }
                    break;
                case ResultType.Titer:
                    var titerClinicalRange = GetTiterRangeForResult();
                    if (titerClinicalRange != null)
                    {
                        // The sign text and the titer text are joined directly, so the sign < and
                        // 1:40 give <1:40.
                        ReferenceRange = titerClinicalRange.NormalSign + titerClinicalRange.Normal;
                        MeasuringUnit = titerClinicalRange.UnitOfMeasure;
                        ClinicalRangeComment = titerClinicalRange.ReportComment;
                    }
                    else
                    {
                        ReferenceRange = MeasuringUnit = string.Empty;
                    }
                    break;
                case ResultType.ConcatAlpha:
                    // ConcatAlpha always shows N/A as its range. The unit and comment come from
                    // the newest open range in effect.
                    ReferenceRange = "N/A";
                    var alphaOpenClinicalRange = GetAlphaOpenClinicalRange();
                    MeasuringUnit = alphaOpenClinicalRange != null ? alphaOpenClinicalRange.UnitOfMeasure : string.Empty;
                    if (alphaOpenClinicalRange != null)
                    {
                        ClinicalRangeComment = alphaOpenClinicalRange.ReportComment;
                    }

                    break;
                case ResultType.Alpha:
                    // Alpha keeps the ReferenceRange chosen by ResetAlpha; only a null becomes
                    // empty.
                    MeasuringUnit = "N/A";
                    if (ReferenceRange == null)
                        ReferenceRange = string.Empty;
                    break;
                case ResultType.Toxicology:
                    ReferenceRange = MeasuringUnit = string.Empty;
                    // Picks the rule the same way ResetSpecificCutOff does. With no rule, range
                    // and unit stay empty.
                    var specificCutOff = GetAgeRangeForResult();
                    if (specificCutOff != null)
                    {
                        ReferenceRange = specificCutOff.GetCutOffDescription();
                        MeasuringUnit = specificCutOff.UnitOfMeasure;
                        ClinicalRangeComment = specificCutOff.Comment;
                    }
                    break;
                default:
                    ReferenceRange = MeasuringUnit = "N/A";
                    break;
            }
        }

        /// <summary>
        /// The only comparison value is orderInstrumentName, read as a decimal and dated
        /// orderCreatedDate. The check window is centred on orderCollectionDate. Types other than
        /// numeric and titer clear DeltaCheck.
        /// </summary>
        public void ApplyDeltaCheck(DateTime orderCollectionDate, DateTime orderCreatedDate, string orderInstrumentName)
        {
            switch (ResultType)
            {
                case ResultType.Numeric:
                case ResultType.ConcatNumeric:
                case ResultType.Ratio:
                case ResultType.NumericWithLess:
                case ResultType.NumericWithGreater:
                    CalculateNumericResultMinMax(orderCollectionDate, orderCreatedDate, orderInstrumentName);
                    break;
                case ResultType.Titer:
                    CalculateTiterResultMinMax(orderCollectionDate, orderCreatedDate, orderInstrumentName);
                    break;
                default:
                    DeltaCheck = null;
                    break;
            }
        }

        private void CalculateNumericResultMinMax(DateTime orderCollectionDate, DateTime orderCreatedDate,
            string instrumentName)
        {
            // DeltaChecks must be non-null. A non-numeric result or an empty rule list clears
            // DeltaCheck.
            if (!NumericResult.HasValue || DeltaChecks.Count() == 0)
            {
                DeltaCheck = null;
                return;
            }
            // This anonymous object supplies the CreationDate and ResultComparer members that
            // Match reads dynamically. If instrumentName does not parse as a decimal, no rule can
            // match.
            var test = new { CreationDate = orderCreatedDate, ResultComparer = instrumentName };
            foreach (var delta in DeltaChecks.OrderByDescending(a => a.EffectiveDate))
            {
                if (Match(delta, NumericResult.Value, orderCollectionDate, new[] { test }))
                {
                    DeltaCheck = delta;
                    return;
                }
            }
            DeltaCheck = null;
        }

        private void CalculateTiterResultMinMax(DateTime orderCollectionDate, DateTime orderCreatedDate,
            string instrumentName)
        {
            // Unlike the numeric path, these early returns leave DeltaCheck as it was rather than
            // clearing it.
            if (string.IsNullOrEmpty(Result))
                return;
            if (DeltaChecks.Count() == 0)
                return;
            // Result needs a colon. Index 1 throws when none is present, and text after the colon
            // that is not a decimal ends the check.
            var toxCurrResult = Result.Split(':');
            decimal toxCurrNumericResult;
            if (!Decimal.TryParse(toxCurrResult[1], out toxCurrNumericResult))
                return;
            // Only the part of instrumentName after its first colon is compared. A name without a
            // colon becomes empty and never parses, so nothing matches.
            var test = new { CreationDate = orderCreatedDate, ResultComparer = instrumentName.Split(':').ElementAtOrDefault(1) ?? string.Empty };

            foreach (var delta in DeltaChecks.OrderByDescending(a => a.EffectiveDate))
            {
                if (Match(delta, toxCurrNumericResult, orderCollectionDate, new[] { test }))
                {
                    DeltaCheck = delta;
                    return;
                }
            }
            DeltaCheck = null;
        }

        /// <summary>
        /// Returns true when any test dated within the window differs from currentResult by more
        /// than the rule allows, in the direction given by IsMore. Each element must expose
        /// CreationDate and a string ResultComparer, which are resolved at run time through
        /// dynamic.
        /// </summary>
        public bool Match(AlertRule2 delta, decimal currentResult, DateTime creationDate, object[] tests)
        {
            // The window is inclusive on both sides. Days = 3 around the 10th covers the 7th
            // through the 13th at the same time of day.
            var limitMin = creationDate.Subtract(new TimeSpan(delta.Days, 0, 0, 0));
            var limitMax = creationDate.Add(new TimeSpan(delta.Days, 0, 0, 0));

            decimal result = 0;
            foreach (dynamic t in tests.Where(t => ((dynamic)t).CreationDate >= limitMin && ((dynamic)t).CreationDate <= limitMax))
            {
                if (decimal.TryParse(t.ResultComparer, out result))
                {
                    // A percent delta is taken from the earlier value. For example, earlier 100
                    // and a 10% rule give 10: with IsMore, 111 matches since 101 > 100, while 110
                    // does not.
                    var decimalDelta = delta.IsPercent ? result * (delta.DeltaValue / 100m) : delta.DeltaValue;
                    if (delta.IsMore && (currentResult - decimalDelta) > result)
                    {
                        return true;
                    }

                    // With IsMore false, a drop beyond the delta matches. Earlier 100 with delta
                    // 10 and current 89 gives 99 < 100.
                    if (!delta.IsMore && (currentResult + decimalDelta) < result)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Computes the flag a candidate value would get, using the current Symbol and patient
        /// data, without changing any state. Empty or unparsable input gives an empty string, and
        /// types not listed give null.
        /// </summary>
        public string GetFlagForValue(string result)
        {
            switch (ResultType)
            {
                case ResultType.Numeric:
                case ResultType.ConcatNumeric:
                case ResultType.Ratio:
                case ResultType.NumericWithLess:
                case ResultType.NumericWithGreater:
                    if (string.IsNullOrEmpty(result) || !decimal.TryParse(result, out var value))
                        return string.Empty;
                    return ValidateNumericResult(GetNumericRangeForResult(), value).ValueToString();
                case ResultType.Titer:
                    if (string.IsNullOrEmpty(result))
                        return string.Empty;
                    return ValidateNumericTiterResult(GetTiterRangeForResult(), result).ValueToString();
                case ResultType.Alpha:
                    if (string.IsNullOrEmpty(result))
                        return string.Empty;
                    // The Alpha lookup matches on the value passed in.
                    var res = AlphaClinicalRanges.FirstOrDefault(c => c.Result == result);
                    return res != null ? res.Flag.ValueToString() : string.Empty;
                default:
                    break;
            }
            return null;
        }

        /// <summary>
        /// A value below NormalFrom yields High, and HighAlert when also below CriticalFrom. A
        /// value above NormalTo yields Low, and LowAlert when also above CriticalTo. A null range
        /// or a missing required bound gives NoFlag, and Titer falls through to NoFlag.
        /// </summary>
        private ResultFlagNumeric ValidateNumericResult(ReferenceRangeDefinition toCompare, decimal result)
        {
            if (toCompare == null) return ResultFlagNumeric.NoFlag;
            var normalFrom = toCompare.NormalFrom;
            var normalTo = toCompare.NormalTo;
            var criticalFrom = toCompare.CriticalFrom;
            var criticalTo = toCompare.CriticalTo;

            switch (ResultType)
            {
                case ResultType.Numeric:
                    if (normalFrom == null || normalTo == null)
                        return ResultFlagNumeric.NoFlag;

                    // Symbol decides the boundary case. NormalFrom 10 with result 10 and Symbol <
                    // counts as below, giving High, while with no Symbol it is Normal.
                    if ((result < normalFrom.Value || (result == normalFrom.Value && this.Symbol == "<")))
                    {
                        if (
                            (criticalFrom != null && (result < criticalFrom.Value || (result == criticalFrom.Value && this.Symbol == "<"))))
                        {
                            return ResultFlagNumeric.HighAlert;
                        }

                        return ResultFlagNumeric.High;
                    }

                    if ((result > normalTo.Value || (result == normalTo.Value && this.Symbol == ">")))
                    {
                        if (
                            (criticalTo != null && (result > criticalTo.Value || (result == criticalTo.Value && this.Symbol == ">"))))
                        {
                            return ResultFlagNumeric.LowAlert;
                        }

                        return ResultFlagNumeric.Low;
                    }

                    return ResultFlagNumeric.Normal;
                // ConcatNumeric checks only the lower bound, so any value above NormalFrom is
                // Normal.
                case ResultType.ConcatNumeric:
                    if (normalFrom == null)
                        return ResultFlagNumeric.NoFlag;
                    if ((result < normalFrom.Value || (result == normalFrom.Value && this.Symbol == "<")))
                    {
                        if (criticalFrom != null && (result < criticalFrom.Value || (result == criticalFrom.Value && this.Symbol == "<")))
                            return ResultFlagNumeric.HighAlert;
                        return ResultFlagNumeric.High;
                    }
                    return ResultFlagNumeric.Normal;
                case ResultType.NumericWithLess:
                    if (normalFrom == null)
                        return ResultFlagNumeric.NoFlag;
                    // At exactly NormalFrom, NumericWithLess also flags when Symbol is empty or
                    // equals either of the two resource strings. The critical check still needs
                    // the literal < for an equal value.
                    if ((result < normalFrom.Value ||
                         (result == normalFrom.Value && (this.Symbol == "<" || this.Symbol == ResourceStrings.GetString2(6438) ||
                                                         this.Symbol == ResourceStrings.GetString2(6443) || string.IsNullOrEmpty(this.Symbol)))))
                    {
                        if (criticalFrom != null && (result < criticalFrom.Value || (result == criticalFrom.Value && this.Symbol == "<")))
                            return ResultFlagNumeric.HighAlert;
                        return ResultFlagNumeric.High;
                    }
                    return ResultFlagNumeric.Normal;
                // Ratio checks only the upper bound, so values below NormalTo are Normal.
                case ResultType.Ratio:
                    if (normalTo == null)
                        return ResultFlagNumeric.NoFlag;
                    if ((result > normalTo.Value || (result == normalTo.Value && this.Symbol == ">")))
                    {
                        if (criticalTo != null && (result > criticalTo.Value || (result == criticalTo.Value && this.Symbol == ">")))
                        {
                            return ResultFlagNumeric.LowAlert;
                        }

                        return ResultFlagNumeric.Low;
                    }

                    return ResultFlagNumeric.Normal;
                case ResultType.NumericWithGreater:
                    if (normalTo == null)
                        return ResultFlagNumeric.NoFlag;
                    // This is the upper-bound counterpart of NumericWithLess: equality flags with
                    // >, an empty Symbol, or either resource string.
                    if ((result > normalTo.Value ||
                         (result == normalTo.Value && (this.Symbol == ">" || this.Symbol == ResourceStrings.GetString2(6438) ||
                                                       this.Symbol == ResourceStrings.GetString2(6443) || string.IsNullOrEmpty(this.Symbol)))))
                    {
                        if (criticalTo != null && (result > criticalTo.Value || (result == criticalTo.Value && this.Symbol == ">")))
                        {
                            return ResultFlagNumeric.LowAlert;
                        }

                        return ResultFlagNumeric.Low;
                    }

                    return ResultFlagNumeric.Normal;
            }
            return ResultFlagNumeric.NoFlag;
        }

        /// <summary>
        /// Compares the integers after the colons with int.Parse, which throws on malformed titer
        /// text. The normal sign picks the direction, and a critical check runs only when the
        /// normal check did not give Normal.
        /// </summary>
        private ResultFlagNumeric ValidateNumericTiterResult(GenderAgeReferenceRange toCompare, string result)
        {
            if (toCompare == null) return ResultFlagNumeric.NoFlag;
            var resultParsed = int.Parse(result.Split(':')[1]);
            var normalSign = toCompare.NormalSign;
            var normal = int.Parse(toCompare.Normal.Split(':')[1]);
            var criticalSign = toCompare.CriticalSign;
            int? critical = string.IsNullOrEmpty(toCompare.Critical) ? default(int?) : int.Parse(toCompare.Critical.Split(':')[1]);

            var normalResult = ResultFlagNumeric.NoFlag;
            // Example: sign < with normal 1:40 and result 1:80 gives 80 < 40 false, so Low. A
            // normal sign outside the four handled values leaves NoFlag here.
            if (normalSign == "<")
                normalResult = resultParsed < normal || resultParsed == normal && Symbol == "<" ? ResultFlagNumeric.Normal : ResultFlagNumeric.Low;
            else if (normalSign == ResourceStrings.GetString2(6443))
                normalResult = resultParsed <= normal ? ResultFlagNumeric.Normal : ResultFlagNumeric.Low;
            else if (normalSign == ">")
                normalResult = resultParsed > normal || resultParsed == normal && Symbol == ">" ? ResultFlagNumeric.Normal : ResultFlagNumeric.High;
            else if (normalSign == ResourceStrings.GetString2(6438))
                normalResult = resultParsed >= normal ? ResultFlagNumeric.Normal : ResultFlagNumeric.High;

            // Normal results, and non-normal results with no critical value, return here. If the
            // normal sign was unrecognised, NoFlag is passed through.
            if (normalResult == ResultFlagNumeric.Normal || critical == null)
                return normalResult;

            if (criticalSign == "<")
                return resultParsed < critical || resultParsed == critical && Symbol == "<"
                    ? ResultFlagNumeric.HighAlert
                    : normalResult;
            if (criticalSign == ResourceStrings.GetString2(6443))
                return resultParsed <= critical
                    ? ResultFlagNumeric.HighAlert
                    : normalResult;
            // Continuing the example: critical sign > with 1:320 leaves 1:80 as Low, while 1:640
            // gives 640 > 320 and becomes LowAlert.
            if (criticalSign == ">")
                return resultParsed > critical || resultParsed == critical && Symbol == ">"
                    ? ResultFlagNumeric.LowAlert
                    : normalResult;
            if (criticalSign == ResourceStrings.GetString2(6438))
                return resultParsed >= critical
                    ? ResultFlagNumeric.LowAlert
                    : normalResult;
            // A critical sign outside the four handled values returns NoFlag even when the normal
            // check gave High or Low.
            return ResultFlagNumeric.NoFlag;
        }

        /// <summary>
        /// Titer and Alpha return null, so DisplayResult shows their raw text.
        /// </summary>
        public decimal? GetRoundedResult()
        {
            switch (ResultType)
            {
                case ResultType.Numeric:
                case ResultType.ConcatNumeric:
                case ResultType.Ratio:
                case ResultType.NumericWithLess:
                case ResultType.NumericWithGreater:
                case ResultType.ConcatAlpha:
                case ResultType.Toxicology:
                    var scale = (ResultScale >= 0) ? ResultScale : 9;
                    // decimal.Round with a scale rounds half to even, so 2.345 at scale 2 becomes
                    // 2.34. The scale must be 28 or less, or decimal.Round throws.
                    return NumericResult.HasValue ? decimal.Round(NumericResult.Value, scale) : default(decimal?);
                default:
                    return default(decimal?);
            }
        }
        #endregion

        #region "SaveHelper"

        /// <summary>
        /// Clears review and release state. ReleasedById is left as is. UpdateStatus runs last so
        /// Status drops to Entered or Waiting rather than staying Released.
        /// </summary>
        public void ResetReview()
        {
            Reviewed = false;
            Released = false;
            ReviewedDate = null;
            ReleasedDate = null;
            UpdateStatus();
        }

        #endregion
    }
}
