using System.Collections.Generic;
using System.Linq;
using MIVITIX.Core.BusinessLogic.Interfaces;
using MIVITIX.Core.BusinessLogic.Utils;
using MIVITIX.Core.Domain.Data;
using MIVITIX.Core.Domain.Data.Entities.Common.Medications;
using MIVITIX.Core.Domain.Data.Entities.OrderEntry.Tests;
using MIVITIX.Core.Domain.Data.Entities.Results;
using MIVITIX.Core.Domain.Data.Entities.Vendors.Instruments;
using MIVITIX.Core.Domain.Data.EntityFramework.Services;
using MIVITIX.Core.Domain.Data.Extensions;
using MIVITIX.Core.Shared.Enums;
using MIVITIX.LIS.Environment;
using EF_LISEntity = MIVITIX.Core.Domain.Data.Entities.LISEntity;
using CoreHelper = MIVITIX.Core.BusinessLogic.Archive.Helpers.ToxicologyHelper;
using System;

namespace App.Billing
{
    /// <summary>
    /// Sample for Toxicology
    /// </summary>
    class ToxicologyTestItem : MIVITIX.Core.Domain.Data.Entities.LISEntity, IToxicologyTest
    {
        private string _comment;
        private bool _released;
        private bool _releasedWas;
        private bool _isPendingWas;
        private string _commentWas;
        private TestType _testType;
        private RatioFormula? _ratioFormula;
        private string _measuringUnit;
        private string _clinicalRangeComment;
        private ResultType _resultType;
        private int _runId;
        private int _testId;
        private OrderRecord2 _order;
        private string _code;
        private string _name;
        private string _shortName;
        private decimal? _decimalResult;
        private string _flag;
        private ResultFlagAlpha _alphaFlag;
        private string _specialResult;
        private string _reportAs;
        private string _cutoff;
        private int _sortNumber;
        private bool _isPending;
        private string _referenceRange;
        private HashSet<int> _medicationIds;
        private string _toxicologyVerificationValue;
        private int _resultScale;
        private string _deltaCheck;
        private M2MOrderTest _fixTestForreun;
        private bool _reuniteResultsToForceRelease;

        /// <summary>
        /// Constructor: used to create new Toxicology test, filling all data from Test object.
        /// </summary>
        public ToxicologyTestItem(M2MOrderTest orderTest, OrderRecord2 order, MIVITIX.Core.Domain.Data.IUnitOfWork unitOfWork)
        {
            //Copy Identity from OrderTest, it might be usefull in order to reference same orderTest next time
            //even when this object is trash after truncate.
            this.Id = orderTest.Id;
            this.TestId = orderTest.TestId;

            this.Order = order;
            this.Code = orderTest.Test.Code;
            this.Type = orderTest.Test.Type;
            this.Name = orderTest.Name();
            this.ShortName = (string.IsNullOrEmpty(orderTest.Test.ShortName) ? orderTest.Test.Name : orderTest.Test.ShortName);

            this._medicationIds = new HashSet<int>(orderTest.Test.Medications.Select(l => l.Id));

            _released = false;
            // A test marked for rerun counts as pending even when its status is no longer Pending.
            this.IsPending = orderTest.MarkedForRerun || orderTest.Status == TestStatus.Pending;

            // The cutoff refresh runs here on the caller's unit of work; the archive constructor
            // does no refresh and keeps the stored cutoff and flag.
            RefreshSpecificCut(unitOfWork);
            RefreshFromBase(orderTest.Test);
        }

        /// <summary>
        /// create a toxicology object from simple object of run - in an archive order
        /// </summary>
        public ToxicologyTestItem(TestRun testRun, OrderRecord2 order)
        {
            var orderTest = testRun.Parent;
            //Copy Identity from OrderTest, it might be usefull in order to reference same orderTest next time
            //even when this object is trash after truncate.
            this.Id = orderTest.Id;
            this.TestId = orderTest.TestId;

            this.Order = order;
            this.Code = orderTest.Test.Code;
            this.Name = orderTest.Name();
            this.ShortName = (string.IsNullOrEmpty(orderTest.Test.ShortName) ? orderTest.Test.Name : orderTest.Test.ShortName);

            this._medicationIds = new HashSet<int>(orderTest.Test.Medications.Select(l => l.Id));

            this.Instrument = testRun.Instrument;

            decimal _decimalResult;
            // A stored result that is not a number gives a null DecimalResult, which
            // UpdateRunResult later skips.
            this.DecimalResult = (decimal.TryParse(testRun.Result, out _decimalResult) ? _decimalResult : null);

            this.Flag = testRun.Flag;
            this.SpecialResult = testRun.SpecialResult;
            this.ReportAs = testRun.ReportAs;
            this.Cutoff = testRun.Cutoff;
            this.ReferenceRange = testRun.Parent.ReferenceRange;
            this.ToxicologyVerification = testRun.GetToxicologyVerification();
            this.ResultScale = testRun.Parent.Test.ResultScale;

            this.RunId = testRun.Id;
            this.MeasuringUnit = orderTest.MeasuringUnit;
            this.ClinicalRangeComment = orderTest.ClinicalRangeComment;
            this.Type = orderTest.Test.Type;
            this.RatioFormula = orderTest.Test.RatioFormula;
            this.ResultType = orderTest.Test.ResultType;
            // The released state is read straight from the stored run, so no order is marked
            // changed during construction.
            this._released = testRun.IsTheOne;
            this.IsPending = orderTest.MarkedForRerun || orderTest.Status == TestStatus.Pending;
            // A null comment becomes an empty string, so the copy taken just below holds an empty
            // string rather than null.
            this._comment = testRun.Comments ?? "";

            // The snapshot is taken after released, pending and comment are set, so RestoreState
            // returns to the values loaded from the run.
            CopyAllValuesToOld();
            RefreshFromBase(orderTest.Test);
        }

        private void RefreshFromBase(Test test)
        {
            // SortNumber places tests with no test last, then tests outside any group, then
            // grouped tests by group ordinal and position within the group.
            if (test == null)
                SortNumber = int.MaxValue;
            else if (test.TestGroup == null)
                SortNumber = int.MaxValue - 10000000 + test.Id;
            else
                SortNumber = test.TestGroup.OrdinalNumber * 50000 + test.Sort;
        }

        /// <summary>
        /// For display
        /// </summary>
        public TestType Type
        {
            get { return _testType; }
            set { _testType = value; }
        }

        /// <summary>
        /// For display
        /// </summary>
        public RatioFormula? RatioFormula
        {
            get { return _ratioFormula; }
            set { _ratioFormula = value; }
        }

        /// <summary>
        /// For display
        /// </summary>
        public string MeasuringUnit
        {
            get { return _measuringUnit; }
            set { _measuringUnit = value; }
        }

        /// <summary>
        /// For display
        /// </summary>
        public string ClinicalRangeComment
        {
            get { return _clinicalRangeComment; }
            set { _clinicalRangeComment = value; }
        }

        /// <summary>
        /// For display
        /// </summary>
        public ResultType ResultType
        {
            get { return _resultType; }
            set { _resultType = value; }
        }

        /// <summary>
        /// Will store the id of the run.
        /// Used to link the toxicology later.
        /// </summary>
        public int RunId
        {
            get { return _runId; }
            set { _runId = value; }
        }

        /// <summary>
        /// Id for OrderTest
        /// </summary>
        /// <remarks>
        /// The reason for this var is to link UI test to archive OrderTest.
        /// Because it's usually intresting to know test ReferenceRange and test type,
        /// and no way we'll link to OrderTest, becasue OrderTest copies all properties from Test sometimes.
        /// </remarks>
        public int TestId
        {
            get { return _testId; }
            set { _testId = value; }
        }

        /// <summary>
        /// Reference to order object
        /// </summary>
        public OrderRecord2 Order
        {
            get { return _order; }
            set { _order = value; }
        }

        /// <summary>
        /// Code
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Name
        /// </summary>
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        /// <summary>
        /// Short name.
        /// </summary>
        public string ShortName
        {
            get { return _shortName; }
            set { _shortName = value; }
        }

        /// <summary>
        /// Number result, will be tested positive if not null.
        /// </summary>
        public decimal? DecimalResult
        {
            get { return _decimalResult; }
            set { _decimalResult = value; }
        }

        /// <summary>
        /// Flag, sometimes useful
        /// </summary>
        public string Flag
        {
            get { return _flag; }
            set { _flag = value; }
        }

        /// <summary>
        /// Flag generated from cutoff
        /// </summary>
        public ResultFlagAlpha AlphaFlag
        {
            get { return _alphaFlag; }
            set { _alphaFlag = value; }
        }

        /// <summary>
        /// Special result, more specific than flag
        /// </summary>
        public string SpecialResult
        {
            get { return _specialResult; }
            set { _specialResult = value; }
        }

        /// <summary>
        /// Correction factor on result that cames from instrument cutoff 
        /// only if user needs to override it
        /// </summary>
        public string ReportAs
        {
            get { return _reportAs; }
            set { _reportAs = value; }
        }

        /// <summary>
        /// Correction factor on result that cames from instrument cutoff 
        /// that comes from instrument cutoff , but for the user to see
        /// </summary>
        public string Cutoff
        {
            get { return _cutoff; }
            set { _cutoff = value; }
        }

        /// <summary>
        /// for sorting in UI
        /// </summary>
        public int SortNumber
        {
            get { return _sortNumber; }
            set { _sortNumber = value; }
        }

        #region UI

        public bool IsTheOne
        {
            get { return _released; }
            set
            {
                _released = value;
                // Changing the released flag through the property marks the whole order changed;
                // the constructors set the field directly and do not.
                this.Order.HasChange = true;
            }
        }

        /// <summary>
        /// for tasks:
        /// in Main screen it's when toxicology is orange.
        /// in the Grid it's when flag record exists.
        /// in the report it's when a comment should be added.
        /// </summary>
        public bool IsPending
        {
            get { return _isPending; }
            set { _isPending = value; }
        }

        public HashSet<int> OrderMedicationIds { get { return this.Order.MedicationIds; } }

        /// <summary>
        /// for report and debug
        /// </summary>
        public string ReferenceRange
        {
            get { return _referenceRange; }
            set { _referenceRange = value; }
        }

        public HashSet<int> MedicationIds
        {
            get { return _medicationIds; }
            set { _medicationIds = value; }
        }

        /// <summary>
        /// Result's part, not part of the search definition.
        /// </summary>
        public ToxicologyRxVerification ToxicologyVerification
        {
            get
            {
                // An empty or null stored value reads back as NotVerified.
                if (!string.IsNullOrEmpty(ToxicologyVerificationValue))
                    return EnumHelper.StringToValue<ToxicologyRxVerification>(ToxicologyVerificationValue);
                else
                    return ToxicologyRxVerification.NotVerified;
            }
            // NotVerified is stored as an empty string, so it and an unset value read back the
            // same.
            set { ToxicologyVerificationValue = (value != ToxicologyRxVerification.NotVerified ? EnumHelper.ValueToString(value, true) : ""); }
        }

        /// <summary>
        /// table based value, for LIS.net this is copied value and set in normal toxicology entered.
        /// </summary>
        public string ToxicologyVerificationValue
        {
            get { return _toxicologyVerificationValue; }
            set { _toxicologyVerificationValue = value; }
        }

        /// <summary>
        /// copied from test on creation
        /// </summary>
        public int ResultScale
        {
            get { return _resultScale; }
            set { _resultScale = value; }
        }

        public string DeltaCheck
        {
            get { return _deltaCheck; }
            set { _deltaCheck = value; }
        }

        #endregion
        
        #region Intrfaces

        /// <summary>
        /// Interface for comments.
        /// </summary>
        public string Comment
        {
            get { return _comment; }
            // Any comment assignment marks the order changed, even when the text is the same as
            // before.
            set { _comment = value; Order.HasChange = true; }
        }

        /// <summary>
        /// Refresh the CutoffFormula
        /// </summary>
        public void RefreshSpecificCut()
        {
            // The unit of work created here is owned and disposed by this method; the overload
            // below uses the caller's unit of work and leaves it open.
            var _unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
            try
            {
                RefreshSpecificCut(_unitOfWork);
            }
            finally
            {
                _unitOfWork?.Dispose();
            }
        }

        /// <summary>
        /// Refresh the cutoff formulas and flag
        /// </summary>
        public void RefreshSpecificCut(IUnitOfWork unitOfWork)
        {
            CoreHelper.RefreshSpecificCut(this, unitOfWork);
        }

        /// <summary>
        /// Refresh the cutoff formulas and flag, only when an instrument code is set
        /// </summary>
        public void RefreshIfInstrumentCoded()
        {
            // Without an instrument code no unit of work is created and cutoff and flag stay as
            // they are.
            if (!HasInstrumentCode)
                return;

            var unitOfWork = GlobalConfiguration.Current.Services.Get<ISqlProviderService>().Create();
            try
            {
                RefreshSpecificCut(unitOfWork);
            }
            finally
            {
                unitOfWork?.Dispose();
            }
        }


        /// <summary>
        /// Link to instrument
        /// </summary>
        public Instrument Instrument { get; set; }

        public bool HasInstrumentCode { get { return !string.IsNullOrEmpty(Instrument?.Code); } }

        /// <summary>
        /// True when the special result is positive.
        /// </summary>
        public bool IsToxicologyPositive { get { return SpecialResult == ResourceStrings.GetString2(6506); } }

        /// <summary>
        /// Come from OrderTestView
        /// </summary>
        public int MId { get { return this.Id; } }

        /// <summary>
        /// True when the special result is negative.
        /// </summary>
        public bool IsToxicologyNegative { get { return SpecialResult == ResourceStrings.GetString2(6523); } }

        /// <summary>
        /// Interface, return true if has a valid number result.
        /// </summary>
        public bool HasDecimalResult { get { return DecimalResult.HasValue; } }

        /// <summary>
        /// for setup
        /// </summary>
        public int OrderRunNumber { get { return this.Order.RunNumber; } }
        #endregion

        /// <summary>
        /// For rerun and save/saveall, repposition medications for linqToSql.
        /// </summary>
        public void UpdateRunResult(List<M2MOrderTest> tests, IUnitOfWork unitOfWork)
        {
            // The force-release decision is reset first so a result from an earlier call never
            // carries over into this save.
            _reuniteResultsToForceRelease = false; // recalc it

            // A run without a numeric result writes nothing back, so reruns and pending items
            // leave their stored runs untouched.
            if (!this.DecimalResult.HasValue)
                return; // rerun OR toxicology state

            _fixTestForreun = tests.FirstOrDefault(l => l.Id == this.Id);
            if (_fixTestForreun == null)
                return; // test not found, just to avoid expcetions

            // This must run before FixRunResults, because it compares against the valid run as
            // stored, and FixRunResults then replaces ValidRun with this item's run.
            SaveReunitedResultsQuestion();

            // Toxicology_Not_Recommended tests never get a run written or created; only the
            // test-level properties and the release check below still apply.
            if (Type != TestType.Toxicology_Not_Recommended)
                FixRunResults(unitOfWork);

            AddTestProperties();
            // Normal results are unreleased only when this item is the released one and it changed
            // which run is valid or the value of that run.
            if (_reuniteResultsToForceRelease)
                _fixTestForreun.UnreleaseNormalResults();
        }

        /// <summary>
        /// Add all properties, even comments and reference range are in test level, not the run level.
        /// </summary>
        private void AddTestProperties()
        {
            if (_fixTestForreun == null)
                return;

            // The reference range is written to the order test every time, whether or not this
            // item is the released one.
            _fixTestForreun.ReferenceRange = this.ReferenceRange;

            // Test-level comments come only from the released item, so a non-released run cannot
            // overwrite them.
            if (IsTheOne)
                _fixTestForreun.Comments = this.Comment;
        }

        /// <summary>
        /// Update the numeric results into the LIS model
        /// </summary>
        private void FixRunResults(IUnitOfWork unitOfWork)
        {
            if (_fixTestForreun == null)
                return;

            // A RunId that matches no run of this test, including zero for an item built from an
            // ordered test, leads to a new run.
            var _foundRun = _fixTestForreun.Runs.FirstOrDefault(l => l.Id == this.RunId);
            if (_foundRun == null)
            {
                _foundRun = new TestRun()
                {
                    ResultEnteredDate = DateTime.Now,
                    RunNumber = this.OrderRunNumber,
                    ParentId = _fixTestForreun.Id
                };
                // An order instrument id of zero or below is treated as no instrument, and the run
                // keeps its default.
                if (this.Order.InstrumentId > 0)
                    _foundRun.InstrumentId = this.Order.InstrumentId;

                unitOfWork.Insert(_foundRun);
            }

            // Only the released item becomes the valid run and clears the rerun mark; other items
            // keep whatever valid run the test already has.
            if (IsTheOne)
            {
                _fixTestForreun.ValidRun = _foundRun;
                _fixTestForreun.MarkedForRerun = false;
            }
            _foundRun.IsTheOne = IsTheOne;
            // The result is stored as the decimal's own text, with no rounding to ResultScale.
            _foundRun.Result = this.DecimalResult.ToString();
            _foundRun.SpecialResult = this.SpecialResult;
            _foundRun.ReportAs = this.ReportAs;
            _foundRun.Flag = this.Flag;
            _foundRun.Cutoff = this.Cutoff;
            _foundRun.ToxicologyVerificationValue = this.ToxicologyVerificationValue;
            _foundRun.Comments = this.Comment;
        }

        private void SaveReunitedResultsQuestion()
        {
            if (this.IsTheOne)
            {
                // Nothing needs re-releasing when the valid run is already this run with the same
                // numeric value.
                if (_fixTestForreun.ValidRunId != null && _fixTestForreun.ValidRunId.Value == this.RunId && _fixTestForreun.GetDecimalResult() == this.DecimalResult)
                    return; // all identical
                _reuniteResultsToForceRelease = true;
            }
        }


        /// <summary>
        /// Exists in the save instructions, reorder entier list to designend orderTest, etc...
        /// </summary>
        public void RemoveRun(List<M2MOrderTest> tests, IUnitOfWork unitOfWork)
        {
            // Items built from an ordered test have no stored run, so there is nothing to delete.
            if (this.RunId <= 0)
                return; // didn't come from a ready run. Thats OK.

            var _fixTestForReun = tests.FirstOrDefault(l => l.Id == this.Id);
            if (_fixTestForReun == null)
                return; // test not found

            var _fixRun = _fixTestForReun.Runs.FirstOrDefault(l => l.Id == this.RunId);
            if (_fixRun == null)
                return; // test not found

            bool _releaseResultAfterDeleted = false;
            // The valid-run link is cleared before the delete so the order test never points at a
            // removed run.
            if (_fixTestForReun.ValidRunId == this.RunId)
            {
                _releaseResultAfterDeleted = true;
                _fixTestForReun.ValidRunId = null;
                _fixTestForReun.ValidRun = null;
            }

            unitOfWork.Delete(_fixRun);

            // Normal results are unreleased only when the deleted run was the valid one.
            if (_releaseResultAfterDeleted)
                _fixTestForReun.UnreleaseNormalResults();
        }

        public void AttachToOrder()
        {

            this.Order.AddMedication(this);

        }

        /// <summary>
        /// Copy old comment values and old released.
        /// </summary>
        private void CopyAllValuesToOld()
        {
            this._releasedWas = this.IsTheOne;
            this._commentWas = this.Comment;
            this._isPendingWas = this.IsPending;
        }

        /// <summary>
        /// Restore the released flag, comment and pending state copied before.
        /// </summary>
        public void RestoreState()
        {
            // The fields are restored directly, so the order is not marked changed by a restore.
            _released = _releasedWas;
            _comment = _commentWas;
            IsPending = _isPendingWas;
        }

        /// <summary>
        /// Round number in floor/decimal
        /// </summary>
        private decimal DecimalRound(decimal after, int positions)
        {
            // Rounding truncates toward zero: 1.239 with two positions gives 1.23, and -1.239
            // gives -1.23.
            decimal _mult = (decimal)Math.Pow(10, positions);
            return Math.Truncate(_mult * after) / _mult;
        }

        int IToxicologyTest.Id { get { return Id; } set { Id = value; } }
    }
}
