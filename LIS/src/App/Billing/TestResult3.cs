/*
 * Holds one test result as edited on a results grid, together with Source* copies of the values it
 * was loaded with, and the clinical ranges, medication lists and delta-check rules used to
 * interpret it. RefreshDerivedFields recomputes Flag, SpecialResult, ReportAs, Cutoff and the
 * toxicology verification from the current result, using an alpha lookup or a nearest numeric
 * cut-off depending on ResultType. The *Changed properties compare current values with their
 * Source* copies, and IsModified combines most of them. RestoreSourceValues copies the Source*
 * values back and then re-runs interpretation. UpdateDeltaCheck picks the newest delta-check rule
 * that a previous result trips. The range, medication and rule collections must be assigned before
 * the members that iterate them are called.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data.ComplexTypes;
using MIVITIX.Core.Domain.Data.EntityFramework;
using MIVITIX.Core.Domain.Data.Entities;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.Core.Shared.Extensions;

namespace App.Billing
{
    /// <summary>
    /// Derives from LISEntity. Every property from Index through SourceToxicologyVerificationValue
    /// is a plain accessor over its backing field, with no validation or change notification. All
    /// computed behaviour sits in the properties and methods after them.
    /// </summary>
    internal class TestResult3 : MIVITIX.Core.Domain.Data.Entities.LISEntity
    {
        // Index is used for UI purposes (grid display and saving results)
        private int _index;

        /// <summary>
        /// Set by the UI to mark the row for deletion. IsModified treats a deleted row as modified,
        /// and RestoreSourceValues clears the flag again.
        /// </summary>
        private bool _deleted;

        private MIVITIX.Core.Domain.Data.ComplexTypes.Age _patientAge;

        private System.Nullable<MIVITIX.Core.Shared.Enums.Gender> _patientGender;

        private System.Nullable<MIVITIX.Core.Shared.Enums.RatioFormula> _ratioFormula;

        private int _testId;

        private string _code;

        // GroupCode + TestCode + ResultType
        private string _name;

        private string _shortName;

        private string _flag;

        // For SpecificCutOffClinicalRanges and AlphaClinicalRanges result is assigned to SpecialResult
        private string _specialResult;

        private string _reportAs;

        private string _cutoff;

        private System.Nullable<int> _worksheetId;

        /// <summary>
        /// Selects the interpretation path: Alpha uses the alpha range lookup, Toxicology uses the
        /// numeric cut-off search, and RefreshDerivedFields rejects any other value.
        /// </summary>
        private MIVITIX.Core.Shared.Enums.ResultType _resultType;

        private string _measuringUnit;

        private string _clinicalRangeComment;

        private MIVITIX.Core.Shared.Enums.TestType _type;

        private int _runNumber;

        /// <summary>
        /// Candidate ranges for numeric results. FindSpecificCutOff picks the matching range whose
        /// ResultComparer lies closest to the parsed result.
        /// </summary>
        private System.Collections.Generic.IEnumerable<SpecificCutOff> _specificCutOffClinicalRanges;

        // For ReportAs and SpecialResult values
        private System.Collections.Generic.IEnumerable<ResultRecord2> _alphaClinicalRanges;

        private string _referenceRange;

        /// <summary>
        /// Medications recorded on the order. UpdateToxicologyVerification checks them for overlap
        /// with MedicationIds to choose a Normal or Abnormal verification.
        /// </summary>
        private System.Collections.Generic.IEnumerable<int> _orderMedicationIds;

        private System.Collections.Generic.IEnumerable<int> _medicationIds;

        private string _rxNormalLabel;

        private string _rxAbnormalLabel;

        /// <summary>
        /// String form of the ToxicologyRxVerification enum. An empty string stands for Invalid,
        /// and the private ToxicologyVerification property converts in both directions.
        /// </summary>
        private string _toxicologyVerificationValue;

        /// <summary>
        /// Raw result text as entered. NumericResult parses it on every read and does not cache the
        /// value.
        /// </summary>
        private string _result;

        private int _resultScale;

        /// <summary>
        /// Candidate delta-check rules. FindDeltaCheck orders them by EffectiveDate, newest first,
        /// and the first one that trips is kept in DeltaCheck.
        /// </summary>
        private System.Collections.Generic.IEnumerable<AlertRule3> _deltaChecks;

        private AlertRule3 _deltaCheck;

        private string _comment;

        private System.Nullable<int> _validRunId;

        private System.Nullable<int> _patientId;

        private bool _updated;

        // The User who locks the test
        private string _lockedUserName;

        private string _orderCode;

        private bool _markedForReRun;

        private System.Collections.Generic.List<ToxicologyResultDto> _testRuns;

        private int _testGroupSort;

        private int _testSort;

        private bool _reviewed;

        private bool _released;

        // This is needed in case of toxicology grouping
        // In this scenario, orders with different collection dates could end up in the same laboratory tube
        // We need the collection date from the order
        private int _orderId;

        // This is needed in case of toxicology grouping
        // In this scenario, orders with different collection dates could end up in the same laboratory tube
        // We need the collection date from the order
        private System.DateTime _orderCollectionDate;

        private int _level;

        private System.Nullable<System.DateTime> _reviewedDate;

        private System.Nullable<int> _releasedById;

        private System.Nullable<System.DateTime> _releasedDate;

        private MIVITIX.Core.Shared.Enums.TestStatus _status;

        // If updated by users, the report comment and the ID of the user that updated
        private MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo _updatedResultAdditionalInfo;

        private string _symbol;

        private System.Collections.Generic.IEnumerable<int> _documentIds;

        private System.Nullable<int> _parentId;

        private System.Collections.Generic.IEnumerable<int> _sourceDocumentIds;

        /// <summary>
        /// The Source* fields keep the values the row was loaded with. ResultChanged,
        /// CommentChanged, FlagChanged, DocumentIdsChanged, ReleasedChanged and RunNumberChanged
        /// compare against them, and RestoreSourceValues copies several of them back.
        /// </summary>
        private string _sourceComment;

        /// <summary>
        /// For Alpha results, ResultChanged compares this value with SpecialResult rather than
        /// Result, and RestoreSourceValues writes it into both SpecialResult and ReportAs.
        /// </summary>
        private string _sourceResult;

        private string _sourceFlag;

        private bool _sourceMarkedForReRun;

        private string _sourceSpecialResult;

        private bool _sourceReleased;

        // Used when entering reruns because the result for a new run is allocated to the test record
        // We need to know the run number of the current source result, in order to not allow to enter the same run twice
        // Example:
        // In case of run tests, the UI will allow to enter the first run only
        // The second run will appear in the row right below, and the user has to enter a valid result in the test row, or enter a R flag
        // After entering the run number, the second run will be added below
        // Since entering a R flag it is not required, but entering two runs is not allowed
        // the only way to check if a new run was entered is by comparing these two properties
        private int _sourceResultRunNumber;

        /// <summary>
        /// Compared with ToxicologyVerificationValue by FlagChanged when ResultType is Toxicology,
        /// in place of comparing SourceFlag with Flag.
        /// </summary>
        private string _sourceToxicologyVerificationValue;

        public TestResult3()
        {
        }

        public int Index
        {
            get
            {
                return _index;
            }

            set
            {
                _index = value;
            }
        }

        public bool Deleted
        {
            get
            {
                return _deleted;
            }

            set
            {
                _deleted = value;
            }
        }

        public MIVITIX.Core.Domain.Data.ComplexTypes.Age PatientAge
        {
            get
            {
                return _patientAge;
            }

            set
            {
                _patientAge = value;
            }
        }

        public System.Nullable<MIVITIX.Core.Shared.Enums.Gender> PatientGender
        {
            get
            {
                return _patientGender;
            }

            set
            {
                _patientGender = value;
            }
        }

        // Ratio
        public System.Nullable<MIVITIX.Core.Shared.Enums.RatioFormula> RatioFormula
        {
            get
            {
                return _ratioFormula;
            }

            set
            {
                _ratioFormula = value;
            }
        }

        public int TestId
        {
            get
            {
                return _testId;
            }

            set
            {
                _testId = value;
            }
        }

        public string Code
        {
            get
            {
                return _code;
            }

            set
            {
                _code = value;
            }
        }

        public string Name
        {
            get
            {
                return _name;
            }

            set
            {
                _name = value;
            }
        }

        public string ShortName
        {
            get
            {
                return _shortName;
            }

            set
            {
                _shortName = value;
            }
        }

        public string Flag
        {
            get
            {
                return _flag;
            }

            set
            {
                _flag = value;
            }
        }

        public string SpecialResult
        {
            get
            {
                return _specialResult;
            }

            set
            {
                _specialResult = value;
            }
        }

        public string ReportAs
        {
            get
            {
                return _reportAs;
            }

            set
            {
                _reportAs = value;
            }
        }

        public string Cutoff
        {
            get
            {
                return _cutoff;
            }

            set
            {
                _cutoff = value;
            }
        }

        public System.Nullable<int> WorksheetId
        {
            get
            {
                return _worksheetId;
            }

            set
            {
                _worksheetId = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.ResultType ResultType
        {
            get
            {
                return _resultType;
            }

            set
            {
                _resultType = value;
            }
        }

        public string MeasuringUnit
        {
            get
            {
                return _measuringUnit;
            }

            set
            {
                _measuringUnit = value;
            }
        }

        public string ClinicalRangeComment
        {
            get
            {
                return _clinicalRangeComment;
            }

            set
            {
                _clinicalRangeComment = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.TestType Type
        {
            get
            {
                return _type;
            }

            set
            {
                _type = value;
            }
        }

        public int RunNumber
        {
            get
            {
                return _runNumber;
            }

            set
            {
                _runNumber = value;
            }
        }

        public System.Collections.Generic.IEnumerable<SpecificCutOff> SpecificCutOffClinicalRanges
        {
            get
            {
                return _specificCutOffClinicalRanges;
            }

            set
            {
                _specificCutOffClinicalRanges = value;
            }
        }

        public System.Collections.Generic.IEnumerable<ResultRecord2> AlphaClinicalRanges
        {
            get
            {
                return _alphaClinicalRanges;
            }

            set
            {
                _alphaClinicalRanges = value;
            }
        }

        public string ReferenceRange
        {
            get
            {
                return _referenceRange;
            }

            set
            {
                _referenceRange = value;
            }
        }

        public System.Collections.Generic.IEnumerable<int> OrderMedicationIds
        {
            get
            {
                return _orderMedicationIds;
            }

            set
            {
                _orderMedicationIds = value;
            }
        }

        public System.Collections.Generic.IEnumerable<int> MedicationIds
        {
            get
            {
                return _medicationIds;
            }

            set
            {
                _medicationIds = value;
            }
        }

        public string RxNormalLabel
        {
            get
            {
                return _rxNormalLabel;
            }
            set
            {
                _rxNormalLabel = value;
            }
        }

        public string RxAbnormalLabel
        {
            get
            {
                return _rxAbnormalLabel;
            }
            set
            {
                _rxAbnormalLabel = value;
            }
        }

        public string ToxicologyVerificationValue
        {
            get
            {
                return _toxicologyVerificationValue;
            }

            set
            {
                _toxicologyVerificationValue = value;
            }
        }

        public string Result
        {
            get
            {
                return _result;
            }
            set
            {
                _result = value;
            }
        }

        public int ResultScale
        {
            get
            {
                return _resultScale;
            }
            set
            {
                _resultScale = value;
            }
        }

        public System.Collections.Generic.IEnumerable<AlertRule3> DeltaChecks
        {
            get
            {
                return _deltaChecks;
            }

            set
            {
                _deltaChecks = value;
            }
        }

        public AlertRule3 DeltaCheck
        {
            get
            {
                return _deltaCheck;
            }

            set
            {
                _deltaCheck = value;
            }
        }

        public string Comment
        {
            get
            {
                return _comment;
            }

            set
            {
                _comment = value;
            }
        }

        public System.Nullable<int> ValidRunId
        {
            get
            {
                return _validRunId;
            }

            set
            {
                _validRunId = value;
            }
        }

        public System.Nullable<int> PatientId
        {
            get
            {
                return _patientId;
            }

            set
            {
                _patientId = value;
            }
        }

        public bool Updated
        {
            get
            {
                return _updated;
            }

            set
            {
                _updated = value;
            }
        }

        public string LockedUserName
        {
            get
            {
                return _lockedUserName;
            }

            set
            {
                _lockedUserName = value;
            }
        }

        public string OrderCode
        {
            get
            {
                return _orderCode;
            }

            set
            {
                _orderCode = value;
            }
        }

        public bool MarkedForReRun
        {
            get
            {
                return _markedForReRun;
            }

            set
            {
                _markedForReRun = value;
            }
        }

        public System.Collections.Generic.List<ToxicologyResultDto> TestRuns
        {
            get
            {
                return _testRuns;
            }

            set
            {
                _testRuns = value;
            }
        }

        // For UI grouping purposes
        public int TestGroupSort
        {
            get
            {
                return _testGroupSort;
            }

            set
            {
                _testGroupSort = value;
            }
        }

        public int TestSort
        {
            get
            {
                return _testSort;
            }

            set
            {
                _testSort = value;
            }
        }

        public bool Reviewed
        {
            get
            {
                return _reviewed;
            }

            set
            {
                _reviewed = value;
            }
        }

        public bool Released
        {
            get
            {
                return _released;
            }

            set
            {
                _released = value;
            }
        }

        public int OrderId
        {
            get
            {
                return _orderId;
            }

            set
            {
                _orderId = value;
            }
        }

        public System.DateTime OrderCollectionDate
        {
            get
            {
                return _orderCollectionDate;
            }

            set
            {
                _orderCollectionDate = value;
            }
        }

        public int Level
        {
            get
            {
                return _level;
            }
            set
            {
                _level = value;
            }
        }

        public System.Nullable<System.DateTime> ReviewedDate
        {
            get
            {
                return _reviewedDate;
            }

            set
            {
                _reviewedDate = value;
            }
        }

        // Foreign key to the user that reviewed/released
        public System.Nullable<int> ReleasedById
        {
            get
            {
                return _releasedById;
            }

            set
            {
                _releasedById = value;
            }
        }

        public System.Nullable<System.DateTime> ReleasedDate
        {
            get
            {
                return _releasedDate;
            }

            set
            {
                _releasedDate = value;
            }
        }

        public MIVITIX.Core.Shared.Enums.TestStatus Status
        {
            get
            {
                return _status;
            }

            set
            {
                _status = value;
            }
        }

        public MIVITIX.Core.Domain.Data.ComplexTypes.UpdatedResultAdditionalInfo UpdatedResultAdditionalInfo
        {
            get
            {
                return _updatedResultAdditionalInfo;
            }

            set
            {
                _updatedResultAdditionalInfo = value;
            }
        }

        // Stores the test symbol
        public string Symbol
        {
            get
            {
                return _symbol;
            }

            set
            {
                _symbol = value;
            }
        }

        public System.Collections.Generic.IEnumerable<int> DocumentIds
        {
            get
            {
                return _documentIds;
            }

            set
            {
                _documentIds = value;
            }
        }

        public System.Nullable<int> ParentId
        {
            get
            {
                return _parentId;
            }

            set
            {
                _parentId = value;
            }
        }

        public System.Collections.Generic.IEnumerable<int> SourceDocumentIds
        {
            get
            {
                return _sourceDocumentIds;
            }

            set
            {
                _sourceDocumentIds = value;
            }
        }

        public string SourceComment
        {
            get
            {
                return _sourceComment;
            }

            set
            {
                _sourceComment = value;
            }
        }

        public string SourceResult
        {
            get
            {
                return _sourceResult;
            }

            set
            {
                _sourceResult = value;
            }
        }

        public string SourceFlag
        {
            get
            {
                return _sourceFlag;
            }

            set
            {
                _sourceFlag = value;
            }
        }

        public bool SourceMarkedForReRun
        {
            get
            {
                return _sourceMarkedForReRun;
            }

            set
            {
                _sourceMarkedForReRun = value;
            }
        }

        public string SourceSpecialResult
        {
            get
            {
                return _sourceSpecialResult;
            }

            set
            {
                _sourceSpecialResult = value;
            }
        }

        public bool SourceReleased
        {
            get
            {
                return _sourceReleased;
            }

            set
            {
                _sourceReleased = value;
            }
        }

        public int SourceResultRunNumber
        {
            get
            {
                return _sourceResultRunNumber;
            }
            set
            {
                _sourceResultRunNumber = value;
            }
        }

        public string SourceToxicologyVerificationValue
        {
            get
            {
                return _sourceToxicologyVerificationValue;
            }

            set
            {
                _sourceToxicologyVerificationValue = value;
            }
        }

        // Returns true when the test is deleted, or when the value for Result, Flag, ToxicologyVerificationValue, Comment, DocumentIds or the run number doesn't match the corresponding source values
        public bool IsModified
        {
            get
            {
                // ReleasedChanged is not part of this check, so a change only to Released does not
                // make the row count as modified.
                return ResultChanged || CommentChanged || Deleted || DocumentIdsChanged || FlagChanged || RunNumberChanged;
            }
        }

        public bool ResultChanged
        {
            get
            {
                // The comparison is ordinal and case-sensitive. A null on one side and an empty
                // string on the other still count as a change, because CompareOrdinal orders null
                // before every string.
                return string.CompareOrdinal(ResultType == MIVITIX.Core.Shared.Enums.ResultType.Alpha ? SpecialResult : Result, SourceResult) != 0;
            }
        }

        // A new TestRun was created and this time the run number was not entered, and the result is either R or not specified
        public bool RunNumberChanged
        {
            get
            {
                // Example: the row was loaded as run 1 and the user enters run 2, so
                // SourceResultRunNumber 1 differs from RunNumber 2 and this returns true.
                return SourceResultRunNumber != RunNumber;
            }
        }

        public bool DocumentIdsChanged
        {
            get
            {
                // With no source list, the row counts as changed only when a non-empty current
                // list exists.
                if(SourceDocumentIds == null)
                    return DocumentIds != null && DocumentIds.Any();

                // A null current list is treated as unchanged while a source list exists, even if
                // that source list is non-empty.
                if(DocumentIds == null)
                    return false;

                // Compares counts first, then checks that every source id is present. Example:
                // source {1,2} and current {2,3} have equal counts, but their intersection {2} has
                // one element, not two, so this returns true. Intersect removes duplicates, so a
                // source list such as {1,1} never has an intersection count equal to its own
                // count, and it always reports a change.
                return SourceDocumentIds.Count() != DocumentIds.Count() || SourceDocumentIds.Intersect(DocumentIds).Count() != SourceDocumentIds.Count();
            }
        }

        public bool HasReportComments
        {
            get
            {
                // The null-conditional operator makes a missing UpdatedResultAdditionalInfo read
                // as no report comments.
                return UpdatedResultAdditionalInfo?.ReportComments != null;
            }
        }

        public string DeltaCheckDescription
        {
            get
            {
                // An empty description means no rule matched in FindDeltaCheck, or
                // UpdateDeltaCheck cleared the rule for a non-toxicology result.
                if(DeltaCheck == null)
                    return string.Empty;

                // The text comes from the shared resource table and is the same whichever rule
                // matched.
                return ResourceStrings.GetString2(6238);
            }
        }

        public bool CommentChanged
        {
            get
            {
                // Ordinal comparison, so a difference only in letter case counts as a change, and
                // so does null against an empty comment.
                return string.CompareOrdinal(Comment, SourceComment) != 0;
            }
        }

        // The results are stored as a string, in order to have the number of digits after the decimal point entered by the user
        // Therefore, type of Decimal is returned
        public System.Nullable<decimal> NumericResult
        {
            get
            {
                decimal parsed;
                // TryParse uses the current culture and returns null for a null, empty or
                // non-numeric Result. Any member that relies on NumericResult.HasValue therefore
                // treats text such as "R" as having no numeric result.
                if(!decimal.TryParse(Result, out parsed))
                    return null;

                return parsed;
            }
            set
            {
                // Writing null stores a null Result. Any other value is formatted with the current
                // culture, which replaces the text the user typed.
                Result = value?.ToString();
            }
        }

        private MIVITIX.Core.Shared.Enums.ToxicologyRxVerification ToxicologyVerification
        {
            // An empty or null string reads as Invalid. Any other string is converted by
            // EnumHelper, and an unknown string behaves however EnumHelper handles it.
            get => string.IsNullOrEmpty(ToxicologyVerificationValue) ? ToxicologyRxVerification.Invalid : EnumHelper.StringToValue<ToxicologyRxVerification>(ToxicologyVerificationValue);
            // Invalid is stored as an empty string, so reading it back gives Invalid again. Other
            // values are stored as their EnumHelper string form.
            set => ToxicologyVerificationValue = value == ToxicologyRxVerification.Invalid ? string.Empty : EnumHelper.ValueToString(value, true);
        }

        public string ResultLabel
        {
            get
            {
                // Only toxicology results show a medication-verification label. All other result
                // types show the Flag text.
                if(ResultType != MIVITIX.Core.Shared.Enums.ResultType.Toxicology)
                    return Flag;

                if(ToxicologyVerification == ToxicologyRxVerification.Normal)
                    return RxNormalLabel;

                if(ToxicologyVerification == ToxicologyRxVerification.Abnormal)
                    return RxAbnormalLabel;

                // An Invalid verification, which covers an empty SpecialResult or empty medication
                // lists, shows no label.
                return string.Empty;
            }
        }

        private bool IsConformsResult
        {
            // Compares the cut-off result text stored in SpecialResult with the EnumHelper string
            // for Conforms. The comparison is an exact, case-sensitive string equality.
            get { return SpecialResult == MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(SpecificCutResultType.Conforms, true); }
        }

        private bool IsApproximatesResult
        {
            get { return SpecialResult == MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(SpecificCutResultType.Approximates, true); }
        }

        // ReportAs could be empty string in case of result cut off set to empty
        public bool HasResultValue
        {
            get
            {
                // Alpha results count as present only when ReportAs holds text. Every other type
                // needs a Result that parses as a decimal.
                return ResultType == MIVITIX.Core.Shared.Enums.ResultType.Alpha ? !string.IsNullOrEmpty(ReportAs) : NumericResult.HasValue;
            }
        }

        public bool HasSourceResult
        {
            get
            {
                return !string.IsNullOrEmpty(SourceResult);
            }
        }

        // Groups can return empty results
        public bool HasDocumentIds
        {
            get
            {
                // Any() is called on DocumentIds directly, so DocumentIds must be assigned before
                // this is read.
                return DocumentIds.Any();
            }
        }

        public bool FlagChanged
        {
            get
            {
                // Toxicology rows compare the stored verification strings rather than Flag, so a
                // change in Normal/Abnormal verification counts as a flag change.
                return ResultType == MIVITIX.Core.Shared.Enums.ResultType.Toxicology ? string.CompareOrdinal(SourceToxicologyVerificationValue,ToxicologyVerificationValue) != 0 : 
                       string.CompareOrdinal(SourceFlag, Flag) != 0;
            }
        }

        public bool ReleasedChanged
        {
            get
            {
                return SourceReleased != Released;
            }
        }

        public bool HasLockedUser
        {
            get
            {
                return !string.IsNullOrEmpty(LockedUserName);
            }
        }

        private void ClearInterpretation()
        {
            // Empties every interpreted field except ClinicalRangeComment, which keeps whatever
            // value it had before.
            Flag = string.Empty;
            SpecialResult = string.Empty;
            ReportAs = string.Empty;
            Cutoff = string.Empty;
            ReferenceRange = string.Empty;

            // Must come after SpecialResult is cleared. The empty SpecialResult makes the
            // verification Invalid, which leaves ToxicologyVerificationValue empty.
            UpdateToxicologyVerification();
        }

        private void UpdateToxicologyVerification()
        {
            // Decision order: no cut-off result text gives Invalid; no medications on either side
            // gives Invalid; no order medications gives Normal only for Approximates; any shared
            // medication gives Normal only for Conforms; otherwise Normal only for Approximates.
            // Every other outcome is Abnormal.
            if(string.IsNullOrEmpty(SpecialResult))
            {
                ToxicologyVerification = ToxicologyRxVerification.Invalid;
                return;
            }

            // Both lists must be assigned, since Any() is called on each of them.
            if(!OrderMedicationIds.Any() && !MedicationIds.Any())
            {
                ToxicologyVerification = ToxicologyRxVerification.Invalid;
                return;
            }

            // Reached only when MedicationIds has entries and the order has none.
            if(!OrderMedicationIds.Any())
            {
                ToxicologyVerification =
                    IsApproximatesResult ? ToxicologyRxVerification.Normal : ToxicologyRxVerification.Abnormal;
                return;
            }

            // Example: order medications {5,9} and test medications {9} share 9, so a Conforms
            // result gives Normal and an Approximates result gives Abnormal.
            if(OrderMedicationIds.Any(medicationId => MedicationIds.Contains(medicationId)))
            {
                ToxicologyVerification =
                    IsConformsResult ? ToxicologyRxVerification.Normal : ToxicologyRxVerification.Abnormal;
                return;
            }

            // The order lists medications but none of them appears in MedicationIds, so the result
            // must approximate to be Normal.
            ToxicologyVerification =
                IsApproximatesResult ? ToxicologyRxVerification.Normal : ToxicologyRxVerification.Abnormal;
        }

        public void RefreshDerivedFields()
        {
            // Despite its name, the Toxicology case is the one that runs the numeric cut-off
            // interpretation.
            switch (ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.Alpha:
                    ApplyAlphaInterpretation();
                    break;
                case MIVITIX.Core.Shared.Enums.ResultType.Toxicology:
                    ApplyNumericInterpretation();
                    break;
                default:
                    // Any other result type throws. The message is the resource text followed by
                    // this whole entity serialized to JSON.
                    throw new ArgumentOutOfRangeException(ResourceStrings.GetString2(6543) + JsonConvert.SerializeObject(this));
            }
        }

        public void UpdateDeltaCheck(System.DateTime creationDate, System.DateTime resultDate, string result)
        {
            // Delta checks are evaluated only for toxicology results. Every other type has its
            // matched rule cleared.
            if(ResultType == MIVITIX.Core.Shared.Enums.ResultType.Toxicology)
            {
                FindDeltaCheck(creationDate, resultDate,
                    result);
                return;
            }

            DeltaCheck = null;
        }

        private void FindDeltaCheck(System.DateTime creationDate, System.DateTime resultDate, string result)
        {
            var current = NumericResult;
            // Also clears the rule when Result does not parse as a number. Count() enumerates
            // DeltaChecks, so the collection must be assigned.
            if(!current.HasValue || DeltaChecks.Count() == 0)
            {
                DeltaCheck = null;
                return;
            }

            // Wraps the single previous result as an object that exposes creationDate and result,
            // the members Match reads through dynamic. The previous result's date is passed in as
            // resultDate.
            var previous = new { creationDate = resultDate, result = result };
            // Rules are tried newest EffectiveDate first, and the search stops at the first match.
            // Later rules are not consulted once an earlier one trips.
            foreach (var deltaCheck in DeltaChecks.OrderByDescending(rule => rule.EffectiveDate))
            {
                if(Match(deltaCheck, current.Value, creationDate, new[] { previous }))
                {
                    DeltaCheck = deltaCheck;
                    return;
                }
            }

            DeltaCheck = null;
        }

        public bool Match(AlertRule3 delta, decimal currentResult, System.DateTime creationDate, object[] tests)
        {
            // The window extends delta.Days whole days before and after the current result's
            // creation date. Both bounds are inclusive in the filter that follows.
            var windowStart = creationDate.Subtract(new System.TimeSpan(delta.Days, 0, 0, 0));
            var windowEnd = creationDate.Add(new System.TimeSpan(delta.Days, 0, 0, 0));

            // Each element of tests must expose creationDate and result members, because they are
            // resolved at runtime through dynamic.
            foreach (dynamic test in tests.Where((dynamic t) => t.creationDate >= windowStart && t.creationDate <= windowEnd))
            {
                // Previous results that do not parse as decimals are skipped and never trip the
                // rule.
                if(decimal.TryParse(test.result, out decimal parsed))
                {
                    // A percentage rule scales from the previous value. Example: DeltaValue 20
                    // with a previous result of 50 gives d = 50 × 0.2 = 10. A rule that is not a
                    // percentage uses DeltaValue as an absolute amount.
                    var d = delta.IsPercent ? parsed * (delta.DeltaValue / new decimal(100)) : delta.DeltaValue;

                    if(delta.IsMore)
                    {
                        // Trips on a rise of strictly more than d. With previous 50 and d 10, a
                        // current value of 61 gives 51 > 50 and returns true, while 60 gives 50 >
                        // 50 and does not.
                        if(currentResult - d > parsed)
                            return true;
                    }

                    if(!delta.IsMore)
                    {
                        // Trips on a fall of strictly more than d. With previous 50 and d 10, a
                        // current value of 39 gives 49 < 50 and returns true.
                        if(currentResult + d < parsed)
                            return true;
                    }
                }
            }

            return false;
        }

        public void RestoreSourceValues()
        {
            // Alpha interpretation reads ReportAs, so the source value is copied into both
            // ReportAs and SpecialResult before RefreshDerivedFields runs.
            if(ResultType == MIVITIX.Core.Shared.Enums.ResultType.Alpha)
                SpecialResult = ReportAs = SourceResult;
            else
                Result = SourceResult;

            // RunNumber, Released and ToxicologyVerificationValue are not copied back here. Flag
            // and the toxicology verification are recomputed by the refresh at the end.
            Comment = SourceComment;
            DocumentIds = SourceDocumentIds;
            Updated = false;
            Deleted = false;
            MarkedForReRun = SourceMarkedForReRun;
            // Must run last, so the interpretation is derived from the restored values rather than
            // the edited ones. It throws for result types other than Alpha or Toxicology.
            RefreshDerivedFields();
        }

        private void ApplyNumericInterpretation()
        {
            // For those numeric tests where no matching cut off range is found
            // the Flag, Cutoff, ReferenceRange, etc. are cleared out
            if(NumericResult.HasValue)
            {
                // Called only once NumericResult.HasValue is confirmed, because FindSpecificCutOff
                // throws when no numeric result exists.
                var cutOff = FindSpecificCutOff();
                if(cutOff == null)
                {
                    ClearInterpretation();
                    return;
                }

                // A cut-off with no flag leaves an empty Flag. ReferenceRange is not set on this
                // path and keeps its previous value.
                Flag = cutOff.Flag?.ValueToString(true) ?? string.Empty;
                SpecialResult = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(cutOff.Result, true);
                // The report text is built from the parsed numeric value, not from the raw Result
                // string.
                ReportAs = cutOff.GetReportText(NumericResult.Value);
                Cutoff = cutOff.GetCutOffText();
                ClinicalRangeComment = cutOff.Comment;
                // Runs after SpecialResult is set, because the Conforms and Approximates checks
                // read it.
                UpdateToxicologyVerification();
            }
            else
                ClearInterpretation();
        }

        private void ApplyAlphaInterpretation()
        {
            // An empty ReportAs means no alpha value was chosen, so all interpretation is cleared.
            if(string.IsNullOrEmpty(ReportAs))
            {
                ClearInterpretation();
                return;
            }

            // The match is an exact, case-sensitive string equality, and the first range in the
            // collection wins if several share a Result. AlphaClinicalRanges must be assigned.
            var range = AlphaClinicalRanges.FirstOrDefault(alphaRange => alphaRange.Result == ReportAs);

            if (range == null)
            {
                ClearInterpretation();
                return;
            }

            SpecialResult = range.Result;
            Flag = MIVITIX.Core.BusinessLogic.Utils.EnumHelper.ValueToString(range.Flag, true);
            // An empty reference range is stored as null rather than an empty string.
            // ResetUnitsAndRange turns that null back into an empty string for Alpha results.
            ReferenceRange = string.IsNullOrEmpty(range.ReferenceRange)
                ? null
                : range.ReferenceRange;
            // The toxicology verification is not recomputed on this path.
            ClinicalRangeComment = range.ReportComment;
        }

        private SpecificCutOff FindSpecificCutOff()
        {
            if(!NumericResult.HasValue)
                throw new System.InvalidOperationException();

            // These constructor arguments set every bit of the 96-bit integer with scale 0, giving
            // decimal.MaxValue. Any matching range's distance is therefore smaller on the first
            // comparison.
            var closest = new decimal( -1, -1, -1, false, 0);
            SpecificCutOff ret = null;

            // If no range matches, ret stays null and the caller clears the interpretation.
            foreach (var range in SpecificCutOffClinicalRanges)
            {
                // Only ranges matching the result are considered
                if(range.IsMatch(NumericResult.Value))
                {
                    // Example: a result of 30 matches ranges with ResultComparer 25 and 50, giving
                    // distances of 5 and 20, so the range at 25 is kept.
                    var delta = Math.Abs(range.ResultComparer - NumericResult.Value);
                    // Several ranges can match the result
                    // The range with closer value to the result is the one suited for the result
                    if(delta < closest || (delta == closest && ret != null && range.GetSignOrder() < ret.GetSignOrder()))
                    {
                        // On an exact tie, the lower GetSignOrder wins. If the sign orders are
                        // also equal, the range found first is kept.
                        closest = delta;
                        ret = range;
                    }
                }
            }

            return ret;
        }

        public void ResetUnitsAndRange()
        {
            // Rapid tests keep their units and range untouched.
            if(ResultType == MIVITIX.Core.Shared.Enums.ResultType.RapidTest)
                return;

            switch (ResultType)
            {
                case MIVITIX.Core.Shared.Enums.ResultType.Alpha:
                    // Alpha results get "%" as the unit, and a null range becomes an empty string,
                    // while an existing range text is kept.
                    MeasuringUnit = "%";
                    if(ReferenceRange == null)
                        ReferenceRange = string.Empty;
                    return;
                case MIVITIX.Core.Shared.Enums.ResultType.Toxicology:
                    ReferenceRange = MeasuringUnit = string.Empty;
                    return;
                default:
                    // All other result types get "%" for both the range and the unit.
                    ReferenceRange = MeasuringUnit = "%";
                    return;
            }
        }
    }
}
