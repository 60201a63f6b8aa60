/*
 * Holds one lab test result with two sets of values: the ones being edited and the Source* values
 * it was loaded with. Ordinal comparisons between the two sets tell whether anything changed.
 * Status, abnormality and the alpha-qualitative fields are worked out from the edited values. For
 * alpha-qualitative results, the newest clinical range already in effect whose result text equals
 * Result supplies the flag, reference range, comment and code; when no range matches, those fields
 * are cleared instead. RevertToSource copies the source values back and re-derives the alpha
 * fields, and ResetReview clears review and release before it recomputes Status.
 */
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace App.Billing
{
    /// <summary>
    /// Plain property bag: every stored property is a simple get/set over its backing field, so all
    /// logic lives in the computed checks and the methods near the end.
    /// </summary>
    internal class LabResult : LISEntity
    {
        private bool deleted;
        private RatioFormula? ratioFormula;
        private int testId;
        private string code;
        private string name;
        private string shortName;
        private string flag;
        /// <summary>
        /// Value as loaded; ResultChanged compares Result against it ordinally and RevertToSource
        /// copies it back into Result.
        /// </summary>
        private string sourceResult;
        private string reportAs;
        private string cutoff;
        private int? worksheetId;
        private ResultType resultType;
        private string measuringUnit;
        private string clinicalRangeComment;
        private TestType type;
        private int runNumber;
        private IEnumerable<TestResultDto> alphaClinicalRanges;
        private UpdatedResultAdditionalInfo updatedResultAdditionalInfo;
        private ResultAdditionalInfo criticalResultData;
        private string referenceRange;
        private string alphaResultCode;
        private IEnumerable<int> orderMedicationIds;
        private IEnumerable<int> medicationIds;
        private string result;
        private int resultScale;
        private string comment;
        private string sourceComment;
        private int? validRunId;
        private int? patientId;
        private bool updated;
        private string lockedUserName;
        private string orderCode;
        private bool markedForReRun;
        /// <summary>
        /// Snapshot of the re-run mark, copied back into MarkedForReRun by RevertToSource.
        /// </summary>
        private bool wasMarkedForReRun;
        private int testGroupSort;
        private int testSort;
        private bool reviewed;
        private bool released;
        private int orderId;
        private DateTime orderCollectionDate;
        private int level;
        private DateTime? reviewedDate;
        private int releasedById;
        private DateTime? releasedDate;
        private TestStatus status;
        private string symbol;
        private string sourceSymbol;
        private string testCode;
        private Age patientAge;
        private Gender? patientGender;
        private IEnumerable<int> documentIds;
        private IEnumerable<int> sourceDocumentIds;
        /// <summary>
        /// Flag as loaded; FlagChanged compares against it and RevertToSource restores it.
        /// </summary>
        private string sourceFlag;

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        public RatioFormula? RatioFormula
        {
            get { return ratioFormula; }
            set { ratioFormula = value; }
        }

        public int TestId
        {
            get { return testId; }
            set { testId = value; }
        }

        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        public string Flag
        {
            get { return flag; }
            set { flag = value; }
        }

        public string SourceResult
        {
            get { return sourceResult; }
            set { sourceResult = value; }
        }

        public string ReportAs
        {
            get { return reportAs; }
            set { reportAs = value; }
        }

        public string Cutoff
        {
            get { return cutoff; }
            set { cutoff = value; }
        }

        public int? WorksheetId
        {
            get { return worksheetId; }
            set { worksheetId = value; }
        }

        public ResultType ResultType
        {
            get { return resultType; }
            set { resultType = value; }
        }

        public string MeasuringUnit
        {
            get { return measuringUnit; }
            set { measuringUnit = value; }
        }

        public string ClinicalRangeComment
        {
            get { return clinicalRangeComment; }
            set { clinicalRangeComment = value; }
        }

        public TestType Type
        {
            get { return type; }
            set { type = value; }
        }

        public int RunNumber
        {
            get { return runNumber; }
            set { runNumber = value; }
        }

        public IEnumerable<TestResultDto> AlphaClinicalRanges
        {
            get { return alphaClinicalRanges; }
            set { alphaClinicalRanges = value; }
        }

        public UpdatedResultAdditionalInfo UpdatedResultAdditionalInfo
        {
            get { return updatedResultAdditionalInfo; }
            set { updatedResultAdditionalInfo = value; }
        }

        public ResultAdditionalInfo CriticalResultData
        {
            get { return criticalResultData; }
            set { criticalResultData = value; }
        }

        public string ReferenceRange
        {
            get { return referenceRange; }
            set { referenceRange = value; }
        }

        public string AlphaResultCode
        {
            get { return alphaResultCode; }
            set { alphaResultCode = value; }
        }

        public IEnumerable<int> OrderMedicationIds
        {
            get { return orderMedicationIds; }
            set { orderMedicationIds = value; }
        }

        public IEnumerable<int> MedicationIds
        {
            get { return medicationIds; }
            set { medicationIds = value; }
        }

        public string Result
        {
            get { return result; }
            set { result = value; }
        }

        public int ResultScale
        {
            get { return resultScale; }
            set { resultScale = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public string SourceComment
        {
            get { return sourceComment; }
            set { sourceComment = value; }
        }

        public int? ValidRunId
        {
            get { return validRunId; }
            set { validRunId = value; }
        }

        public int? PatientId
        {
            get { return patientId; }
            set { patientId = value; }
        }

        public bool Updated
        {
            get { return updated; }
            set { updated = value; }
        }

        public string LockedUserName
        {
            get { return lockedUserName; }
            set { lockedUserName = value; }
        }

        public string OrderCode
        {
            get { return orderCode; }
            set { orderCode = value; }
        }

        public bool MarkedForReRun
        {
            get { return markedForReRun; }
            set { markedForReRun = value; }
        }

        public bool WasMarkedForReRun
        {
            get { return wasMarkedForReRun; }
            set { wasMarkedForReRun = value; }
        }

        public int TestGroupSort
        {
            get { return testGroupSort; }
            set { testGroupSort = value; }
        }

        public int TestSort
        {
            get { return testSort; }
            set { testSort = value; }
        }

        public bool Reviewed
        {
            get { return reviewed; }
            set { reviewed = value; }
        }

        public bool Released
        {
            get { return released; }
            set { released = value; }
        }

        public int OrderId
        {
            get { return orderId; }
            set { orderId = value; }
        }

        public DateTime OrderCollectionDate
        {
            get { return orderCollectionDate; }
            set { orderCollectionDate = value; }
        }

        public int Level
        {
            get { return level; }
            set { level = value; }
        }

        public DateTime? ReviewedDate
        {
            get { return reviewedDate; }
            set { reviewedDate = value; }
        }

        public int ReleasedById
        {
            get { return releasedById; }
            set { releasedById = value; }
        }

        public DateTime? ReleasedDate
        {
            get { return releasedDate; }
            set { releasedDate = value; }
        }

        public TestStatus Status
        {
            get { return status; }
            set { status = value; }
        }

        public string Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }

        public string SourceSymbol
        {
            get { return sourceSymbol; }
            set { sourceSymbol = value; }
        }

        public string TestCode
        {
            get { return testCode; }
            set { testCode = value; }
        }

        public Age PatientAge
        {
            get { return patientAge; }
            set { patientAge = value; }
        }

        public Gender? PatientGender
        {
            get { return patientGender; }
            set { patientGender = value; }
        }

        public IEnumerable<int> DocumentIds
        {
            get { return documentIds; }
            set { documentIds = value; }
        }

        public IEnumerable<int> SourceDocumentIds
        {
            get { return sourceDocumentIds; }
            set { sourceDocumentIds = value; }
        }

        public bool HasChanges
        {
            get
            {
                // Any change to result, comment, deletion, update mark or documents counts first;
                // only when all of those are unchanged does the answer fall back to FlagChanged.
                if (!ResultChanged && !CommentChanged && (!Deleted && !Updated)
                    && (!DocumentsChanged))
                    return FlagChanged;
                return true;
            }
        }

        /// <summary>
        /// Ordinal compare is exact and case-sensitive, so "5.0" against "5" is a change, and null
        /// against "" is also a change because CompareOrdinal ranks null below every string.
        /// </summary>
        public bool ResultChanged => string.CompareOrdinal(Result, SourceResult) != 0;

        /// <summary>
        /// Same ordinal rule as ResultChanged, so trimming or case edits to the comment count as
        /// changes.
        /// </summary>
        public bool CommentChanged => string.CompareOrdinal(Comment, SourceComment) != 0;

        public bool DocumentsChanged
        {
            get
            {
                // Both collections must be set, since Count is called on each. Equal counts lead
                // to an overlap test, so order does not matter: source {1,2} and current {2,1}
                // intersect to 2 ids and report no change. A different count is a change at once.
                if (SourceDocumentIds.Count<int>() == DocumentIds.Count<int>())
                    return SourceDocumentIds.Intersect<int>(DocumentIds).Count<int>() != SourceDocumentIds.Count<int>();
                return true;
            }
        }

        /// <summary>
        /// Reads through UpdatedResultAdditionalInfo without a null check, so that object must be
        /// assigned before this is used.
        /// </summary>
        public bool HasReportComments => UpdatedResultAdditionalInfo.ReportComments != null;

        /// <summary>
        /// Null and empty strings both mean no result; UpdateStatus relies on this to pick
        /// NotStarted.
        /// </summary>
        public bool HasResult => !string.IsNullOrEmpty(Result);

        public bool HasSourceResult => !string.IsNullOrEmpty(SourceResult);

        public bool IsAbnormal
        {
            get
            {
                // A missing flag is never abnormal, whatever the result type.
                if (string.IsNullOrEmpty(Flag))
                    return false;
                switch (ResultType)
                {
                    // The numeric family, including ratio and titer variants, is abnormal when the
                    // parsed flag is Positive or Borderline.
                    case ResultType.Numeric:
                    case ResultType.NumericWithLimits:
                    case ResultType.Ratio:
                    case ResultType.TiterNumeric:
                    case ResultType.TiterRatio:
                        ResultFlagNumeric resultFlagNumeric = EnumHelper.StringToValue<ResultFlagNumeric>(Flag);
                        if (resultFlagNumeric == ResultFlagNumeric.Positive)
                            return true;
                        return resultFlagNumeric == ResultFlagNumeric.Borderline;
                    // Plain alpha results are abnormal only when the flag parses to Positive. In
                    // that case the break falls through to the final return true.
                    case ResultType.Alpha:
                        if (EnumHelper.StringToValue<ResultFlagAlpha>(Flag) != ResultFlagAlpha.Positive)
                            return false;
                        break;
                    // Every other type, AlphaQualitative and String included, reports not abnormal
                    // here.
                    default:
                        return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Needs DocumentIds to be non-null.
        /// </summary>
        public bool HasDocuments => DocumentIds.Any<int>();

        /// <summary>
        /// Note the argument order is reversed from ResultChanged, which is harmless because only
        /// inequality is tested.
        /// </summary>
        public bool FlagChanged => string.CompareOrdinal(SourceFlag, Flag) != 0;

        public string SourceFlag
        {
            get { return sourceFlag; }
            set { sourceFlag = value; }
        }

        public string EmptyValue() => string.Empty;

        /// <summary>
        /// Resets the four range-derived text fields to empty strings. ReferenceRange and
        /// ClinicalRangeComment are left as they were.
        /// </summary>
        private void ClearAlphaFields()
        {
            Flag = string.Empty;
            ReportAs = string.Empty;
            Cutoff = string.Empty;
            AlphaResultCode = string.Empty;
        }

        /// <summary>
        /// Only alpha-qualitative results derive fields from ranges. Other types keep whatever Flag
        /// and ReferenceRange they already hold.
        /// </summary>
        public void ApplyAlphaResult()
        {
            if (ResultType != ResultType.AlphaQualitative)
                return;
            ApplyMatchingAlphaRange();
        }

        /// <summary>
        /// Undoes all edits. Flag is restored before ApplyAlphaResult runs, so for
        /// alpha-qualitative results the restored flag is then overwritten by the one from the
        /// range matching the restored Result.
        /// </summary>
        public void RevertToSource()
        {
            Result = SourceResult;
            Comment = SourceComment;
            // DocumentIds now refers to the same collection object as SourceDocumentIds, so
            // DocumentsChanged reports false right after this.
            DocumentIds = SourceDocumentIds;
            // Chained assignment clears both marks, so HasChanges can only stay true through a
            // flag difference.
            Updated = Deleted = false;
            MarkedForReRun = WasMarkedForReRun;
            Flag = SourceFlag;
            ApplyAlphaResult();
        }

        private void ApplyMatchingAlphaRange()
        {
            // An empty result cannot match a range, so the derived fields are cleared instead of
            // searched.
            if (string.IsNullOrEmpty(Result))
            {
                ClearAlphaFields();
            }
            else
            {
                // Null when no range in effect matches Result; the derived fields are then cleared
                // rather than left over from an earlier result.
                TestResultDto range = FindAlphaRange();
                if (range == null)
                {
                    ClearAlphaFields();
                }
                else
                {
                    // Flag is stored as the text form of the range's alpha flag, so the comparison
                    // in FlagChanged works on that text.
                    Flag = EnumHelper.ValueToString<ResultFlagAlpha>(range.Flag, true);
                    // An empty reference range on the range is stored as null, unlike
                    // InitializeUnits, which turns null into empty.
                    string referenceRangeText = string.IsNullOrEmpty(range.ReferenceRange) ? null : range.ReferenceRange;
                    ReferenceRange = referenceRangeText;
                    ClinicalRangeComment = range.ReportComment;
                    // The range id becomes the result code in invariant culture, so the digits do
                    // not depend on the machine's locale.
                    AlphaResultCode = range.Id.ToString(CultureInfo.InvariantCulture);
                }
            }
        }

        private TestResultDto FindAlphaRange()
        {
            // AlphaClinicalRanges must be set. Ranges that take effect later than now, in local
            // time, are dropped. The rest are ordered newest first and the first whose Result
            // matches is taken. For example, with matching ranges effective last year, two years
            // ago and next month, the one from last year wins.
            return AlphaClinicalRanges
            .Where(range => range.EffectiveDate <= DateTime.Now )
            .OrderByDescending(range => range.EffectiveDate)
            .FirstOrDefault(MatchesResult);
        }

        public void UpdateStatus()
        {
            // Three-way choice: no result gives NotStarted; a result not yet released gives
            // Finished; a released result gives Released. Released is ignored when there is no
            // result.
            Status = !HasResult ? TestStatus.NotStarted : (!Released ? TestStatus.Finished : TestStatus.Released);
        }

        public void InitializeUnits()
        {
            // String results keep their unit and reference range as they are.
            if (ResultType == ResultType.String)
                return;
            // Every non-string type gets the unit text from this resource entry, replacing any
            // unit already set.
            MeasuringUnit = ResourceStrings.GetString2(6395);
            // A null reference range becomes empty so that later code can read it without a null
            // check.
            if (ReferenceRange == null)
                ReferenceRange = string.Empty;
        }

        public void ResetReview()
        {
            Reviewed = false;
            Released = false;
            // Both timestamps become null together, so an unreviewed result carries no stale
            // review or release dates.
            ReviewedDate = ReleasedDate = new DateTime?();
            // Status must be recomputed after the flags change. A result with a value drops back
            // to Finished, and one without a value goes to NotStarted.
            UpdateStatus();
        }

        /// <summary>
        /// String equality here is ordinal and case-sensitive, so a range written "POS" does not
        /// match a result entered as "pos".
        /// </summary>
        private bool MatchesResult(TestResultDto range) => range.Result == Result;
    }
}
